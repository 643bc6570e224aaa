/*
 * Holds the parsed media elements and finds them by id. The constructor fills its own list with
 * new copies, so later changes to the caller's list do not reach it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HHConfig
{
	/// <summary>
	/// Remote config.
	/// </summary>
	public class RemoteConfig
	{
		
		public readonly List<MediaElement> mediaElements;
		
		public RemoteConfig(List<MediaElement> mediaElements)
		{
			this.mediaElements = new List<MediaElement>();
			
			foreach(var el in mediaElements)
			{
				this.mediaElements.Add( new MediaElement(el.id, el.imageUrl, el.link));
			}
		}
		
		public MediaElement GetMediaElement(string id)
		{
			// Returns the first element whose id matches exactly, or null if no element does.
			return mediaElements.Find(x => x.id == id);
		}
		
	}

}
