using UnityEngine;
using HHConfig;

public class ConfigLoaderTest : MonoBehaviour
{
	public TextAsset localConfigFile;
	public TextAsset configFile;

	void Start ()
	{
	}
}
