/*
 * Parses a local config and a remote config from two text assets assigned in the inspector when
 * the object starts, then logs the application name, the remote URL and each media element that
 * results.
 */
using UnityEngine;
using HHConfig;

public class ConfigLoaderTest : MonoBehaviour
{
	public TextAsset localConfigFile;
	public TextAsset configFile;

	void Start ()
	{
		LocalConfig localConfig = ConfigParser.ParseLocalConfig(localConfigFile);
		Debug.Log("Application name: " + localConfig.applicationName);
		Debug.Log("Remote config URL: " + localConfig.remoteConfigUrl);
		foreach(MediaElement element in ConfigParser.ParseRemoteConfig(localConfig, configFile).mediaElements)
		{
			Debug.Log("Media element " + element.id + ": image " + element.imageUrl + ", link " + element.link);
		}
	}
}
