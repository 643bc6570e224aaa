/*
 * An immutable record of one media entry: its id, its image URL and the link it opens.
 */
using UnityEngine;

namespace HHConfig
{
	public class MediaElement {

		public readonly string id;
		public readonly string imageUrl;
		public readonly string link;
		
		public MediaElement(string id, string imageUrl, string link)
		{
			this.id = id;
			this.imageUrl = imageUrl;
			this.link = link;
		}
		
	}
}
