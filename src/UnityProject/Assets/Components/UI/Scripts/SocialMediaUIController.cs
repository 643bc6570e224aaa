/*
 * Drives the social buttons and a promotional popup from the media elements in the remote config.
 * Start takes the shared ConfigLoader and polls once per frame until its remote config exists,
 * then shows the popup, whose image is downloaded the first time it is displayed. Each handler
 * that opens a link looks up a fixed element id and opens that element's link. Three of them also
 * record an analytics design event.
 */
using System;
using UnityEngine;
using System.Collections;
using HHConfig;

public class SocialMediaUIController : MonoBehaviour {

	public GameObject HippoPopup;
	public bool HippoPopupLoaded;
	public string SocialMessage;
	public string ScreencapFilename;

	private string obdeViaLink;
	
	private const string hippoPopupId = "ObdeViaBanner";
	private const string facebookId = "FacebookLink";
	private const string twitterId = "TwitterLink";
	
	private ConfigLoader configLoader;

	private string _userId;
	private bool _canUserUseFacebookComposer;
	private bool _hasPublishPermission;
	private bool _hasPublishActions;
	
	public bool canUseTweetSheet;

	void Start () 
	{
		configLoader = ConfigLoader.Instance;
		StartCoroutine(ShowHippoPopupWhenConfigLoaded());
	}


	
	#region External Calls
	public void OnClick_Hippo()
	{
		// Assumes the remote config has loaded and contains this id; GetMediaElement returns null
		// otherwise.
		MediaElement element = configLoader.RemoteConfig.GetMediaElement(hippoPopupId);
		Application.OpenURL(element.link);
		GA.API.Design.NewEvent("Button:Social:Hippo");		
	}
	
	public void OnClick_HippoPopup()
	{
		DisplayHippoPopup(false);
		Debug.Log("Hippo popup clicked");
		MediaElement element = configLoader.RemoteConfig.GetMediaElement(hippoPopupId);
		Application.OpenURL(element.link);
	}


	public void OnClick_CloseHippoPopup()
	{
		DisplayHippoPopup(false);
	}
	
	
	public void OnClick_Facebook()
	{
		MediaElement element = configLoader.RemoteConfig.GetMediaElement(facebookId);
		Application.OpenURL(element.link);
		GA.API.Design.NewEvent("Button:Social:Facebook");		
	}
	
	
	public void OnClick_Twitter()
	{
		MediaElement element = configLoader.RemoteConfig.GetMediaElement(twitterId);
		Application.OpenURL(element.link);
		GA.API.Design.NewEvent("Button:Social:Twitter");		
	}
	#endregion
	
	
	#region Hippo Popup Code
	private IEnumerator ShowHippoPopupWhenConfigLoaded()
	{
		// Waits one frame per pass. If the local config never loaded, the remote config stays null
		// and this loop keeps waiting.
		while(configLoader.RemoteConfig == null)
		{
			yield return null;
		}
		DisplayHippoPopup(true);
	}
	
	private void OnTextureLoaded_HippoPopup(Texture texture)
	{
		HippoPopupLoaded = true;
	}
	
	
	private void DisplayHippoPopup(bool show)
	{
		// Only a show request while the popup is inactive refreshes the stored link and may start
		// the image download; hiding skips this lookup.
		if(!HippoPopup.activeSelf && show)
		{
			MediaElement hippoElement = configLoader.RemoteConfig.GetMediaElement(hippoPopupId);
			obdeViaLink = hippoElement.link;
			
			// The flag is set only after a successful download, so a failed load is tried again
			// the next time the popup is shown.
			if(!HippoPopupLoaded)
			{
				StartCoroutine(LoadTexture(hippoElement.imageUrl, OnTextureLoaded_HippoPopup));
			}
		}
		
		HippoPopup.SetActive(show);
	}
	
	private IEnumerator LoadTexture(string url,  Action<Texture> TextureTarget)
	{
		WWW www = new WWW(url);
		yield return www;
		
		// The callback runs only when the request succeeded and produced a texture; failures are
		// logged with the number of bytes received.
		if(!string.IsNullOrEmpty(www.error) || www.texture == null)
		{
			Debug.LogError("Popup loading error occured: " + www.bytes.Length);
		}
		else
		{
			TextureTarget.Invoke(www.texture);
		}
		
	}

	#endregion
}
