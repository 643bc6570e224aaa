/*
 * Turns XML config text into LocalConfig and RemoteConfig objects using LINQ to XML. Both parsers
 * read the text through GetRootElement, which loads it with DTD processing prohibited and no
 * resolver, so any DTD makes loading throw an XmlException. The remote parser needs the local
 * config, which must already be parsed, to drop entries for the app itself. For each remaining
 * entry it picks the link that matches the current platform id, falling back to a link marked
 * "default".
 */
using System;
using UnityEngine;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace HHConfig
{
	public static class ConfigParser
	{
		private const string defaultAppName = "AppNameHere";

		/// <summary>
		/// Caches the result of GetPlatformId, and is filled again whenever it is null or empty.
		/// </summary>
		private static string platformId;

		public static string PlatformId {
			get {
				if(string.IsNullOrEmpty(platformId))
				{
					platformId = GetPlatformId();
				}
				return platformId;
			}
		}

		/// <summary>
		/// Parses the local config.
		/// </summary>
		/// <returns>The local config.</returns>
		/// <param name="localConfigText">Local config text.</param>
		public static LocalConfig ParseLocalConfig(TextAsset localConfigText)
		{
			LocalConfig localConfig;
			XElement rootElement = GetRootElement(localConfigText.text);

			// Element returns null for a missing child, so both of these elements must be present
			// under the root before Value is read.
			string applicationName = rootElement.Element("applicationName").Value;
			string remoteConfigUrl = rootElement.Element("remoteConfigUrl").Value;
			
			// The placeholder name only logs an error; parsing continues and still returns the
			// config.
			if(applicationName == defaultAppName)
				Debug.LogError("Please define an app name. Look in /Assets/Config/LocalConfig.xml");
			
			localConfig = new LocalConfig(applicationName, remoteConfigUrl);
			
			return localConfig;
		}

		/// <summary>
		/// Parses the remote config.
		/// </summary>
		/// <returns>The remote config.</returns>
		/// <param name="localConfig">Local config.</param>
		/// <param name="remoteConfigTextAsset">Remote config text asset.</param>
		public static RemoteConfig ParseRemoteConfig(LocalConfig localConfig, TextAsset remoteConfigTextAsset)
		{

			return ParseRemoteConfig(localConfig, remoteConfigTextAsset.text);
		}

		/// <summary>
		/// Parses the remote config.
		/// </summary>
		/// <returns>The remote config.</returns>
		/// <param name="localConfig">Local config.</param>
		/// <param name="remoteConfigText">Remote config text.</param>
		public static RemoteConfig ParseRemoteConfig(LocalConfig localConfig, string remoteConfigText)
		{
			RemoteConfig remoteConfig;
			XElement rootElement = GetRootElement(remoteConfigText);

			
			List<MediaElement> mediaElements = new List<MediaElement>();
			var items = from el in rootElement.Elements("mediaElement")
						select el;
			
			foreach(var mediaElement in items)
			{
				// Skip my app
				if(mediaElement.Element("advName").Value == localConfig.applicationName)
					continue;


				// Each entry that is kept needs an id attribute and an imageUrl child. Link
				// children are optional.
				string id = mediaElement.Attribute("id").Value;
				string imageUrl = mediaElement.Element("imageUrl").Value;
				
				// Casting a missing attribute to string gives null, so link elements with no
				// platform attribute never match.
				var links = from el in mediaElement.Elements("link")
							where (string) el.Attribute("platform") == PlatformId
							select el;
				
				// For example, take links with platform "ios" giving a and platform "default"
				// giving b. None matches "webplayer", so link is null and the branch below picks
				// b. An empty matching link also falls through to the default. With no usable link
				// at all, link stays null.
				string link = (string) links.FirstOrDefault();
				
				if(string.IsNullOrEmpty(link))
				{
					var linksDefault = from el in mediaElement.Elements("link")
										where (string) el.Attribute("platform") == "default"
										select el;
					link = (string) linksDefault.FirstOrDefault();
				}
				MediaElement configElement = new MediaElement(id, imageUrl, link);
				mediaElements.Add(configElement);
			}

			// RemoteConfig copies these elements into its own list.
			remoteConfig = new RemoteConfig(mediaElements);
			
			return remoteConfig;
		}
		
		private static XElement GetRootElement(string text)
		{
			Stream stream = GenerateStreamFromString(text);
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			XDocument xdoc;
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				xdoc = XDocument.Load(reader);
			}
			
			return xdoc.Root;
		
		}
		
		

		/// <summary>
		/// The writer is flushed but not disposed, because disposing it would also close the
		/// stream. The position is reset to zero so the reader starts at the first byte.
		/// </summary>
		private static Stream GenerateStreamFromString(string s)
		{
		    MemoryStream stream = new MemoryStream();
		    StreamWriter writer = new StreamWriter(stream);
		    writer.Write(s);
		    writer.Flush();
		    stream.Position = 0;
		    return stream;
		}

		/// <summary>
		/// Gets the platform id.
		/// </summary>
		/// <returns>The platform identifier.</returns>
		public static string GetPlatformId()
		{
			// Returns a fixed id, which PlatformId caches and the link selection compares against
			// each link's platform attribute.
			return "webplayer";
		}
	}
}
