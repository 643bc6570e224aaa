/*
 * An immutable pair holding the application's name and the URL its remote config is downloaded
 * from, both set once in the constructor.
 */
using UnityEngine;

namespace HHConfig
{
	/// <summary>
	/// Local config.
	/// </summary>
	public class LocalConfig {

		public readonly string applicationName;
		public readonly string remoteConfigUrl;
		
		public LocalConfig(string applicationName, string remoteConfigUrl)
		{
			this.applicationName = applicationName;
			this.remoteConfigUrl = remoteConfigUrl;
		}
	
	}
}
