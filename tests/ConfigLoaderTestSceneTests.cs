using Xunit;

// The ConfigLoaderTest scene logs what it parsed from its two config files
public class ConfigLoaderTestSceneTests : Play
{
	[Fact]
	public void TheSceneLogsTheParsedConfigs()
	{
		Player.Start("ConfigLoaderTest");
		Assert.Contains("Application name: AdVenture Capitalist\nRemote config URL: http://localhost:8000/RemoteConfig.xml\n", log.ToString());
		Assert.Contains("Media element TwitterLink: image , link https://twitter.com/AdVentureCap\n", log.ToString());
	}
}
