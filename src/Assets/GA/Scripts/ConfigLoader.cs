/*
 * Loads the app's configuration through a singleton that is created on demand and kept across
 * scenes. Awake reads the local config from Resources. A coroutine then downloads the remote
 * config from the URL the local config names. A download error, an empty response or an XML parse
 * error each fall back to the bundled default config. RemoteConfig stays null until one of these
 * paths finishes, so callers must wait until it is non-null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace HHConfig
{
	public class ConfigLoader : MonoBehaviour
	{
		private const string LocalConfigFilename = "LocalConfig";
		private const string DefaultConfigFilename = "DefaultConfig";
		private LocalConfig localConfig;
		private RemoteConfig remoteConfig;
		private static ConfigLoader instance;

		public LocalConfig LocalConfig
		{
			get {
				return localConfig;
			}
		}
		
		public RemoteConfig RemoteConfig
		{
			get {
				return remoteConfig;
			}
		}
	

		public static ConfigLoader Instance {
			get {
				if(instance == null) {
					// When no loader exists yet, this creates a new GameObject carrying the
					// component. Only this getter assigns the field, so repeated access returns
					// the same loader.
					instance = new GameObject("HH_ConfigLoader", typeof (ConfigLoader)).GetComponent<ConfigLoader>();
				}
				
				return instance;
			}
		}

		void Awake()
		{
			// Keeps the loader, and the configs it holds, alive across scene loads.
			DontDestroyOnLoad(gameObject);
			LoadConfigs();
		}

		private void LoadConfigs()
		{
			TextAsset localConfigFile = Resources.Load<TextAsset>(LocalConfigFilename);

			if(localConfigFile == null) {
				Debug.LogError("Missing Local config file, or not in resources folder: " + LocalConfigFilename);
				// Without a local config there is no URL to fetch, so both configs stay null.
				return;
			}
			localConfig = ConfigParser.ParseLocalConfig(localConfigFile);
			StartCoroutine(LoadRemoteConfig());
		}

		IEnumerator LoadRemoteConfig()
		{
			WWW www = new WWW(localConfig.remoteConfigUrl);
			yield return www;
			
			if(!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("Unable to load remote config: " + www.error);
				LoadDefaultConfig();
			}
			else if (string.IsNullOrEmpty(www.text))
			{
				Debug.LogError("No text file found at: " + localConfig.remoteConfigUrl);
				LoadDefaultConfig();
			}
			else
			{
				try
				{
					remoteConfig = ConfigParser.ParseRemoteConfig(localConfig, www.text);
				}
				catch(XmlException e)
				{
					Debug.LogError("Unable to parse remote config: " + e.Message);
					LoadDefaultConfig();
				}
			}
		}

		void LoadDefaultConfig()
		{
			remoteConfig = ConfigParser.ParseRemoteConfig(localConfig, Resources.Load<TextAsset>(DefaultConfigFilename));
		}
	}
}
