using System.Linq;
using System.Text.RegularExpressions;
using HHConfig;
using UnityEngine;
using Xunit;

// The NGUI screen of the Main scene
public class MainSceneTests : Play
{
	static int Count(string text) => Regex.Matches(Show(), Regex.Escape(text)).Count;
	static void Menu(string name) => Click("Menu:", name + " Button ");

	[Fact]
	public void TheScreenHasARowForEachVentureManagerAchievementAndUpgrade()
	{
		Player.Start("Main");
		Assert.Equal("UI Root: Cash \"$0.00\"", Line("UI Root"));
		Assert.Equal(10, Count("Investment(Clone)"));
		Menu("Managers");
		Assert.Equal(10, Count("Manager(Clone)"));
		Menu("Achievements");
		Assert.Equal(11, Count("Achievement(Clone)"));
		Menu("Upgrades");
		Assert.Equal(3, Count("Upgrade(Clone)"));
	}

	[Fact]
	public void RunningAVentureCountsDownThenPaysItsProfitWithTheAngelBonus()
	{
		Player.Start("Main");
		Game.angelInvestors = 50;
		Game.ventures[2].amount = 1;
		Wait(0.02f);
		Click("Car Wash", "Run ");
		Assert.Contains("Info \"Time Remaining: 00:00:03\"", Line("Car Wash"));
		Assert.Contains("Run [4] button off", Line("Car Wash"));
		Wait(3.6f);
		Assert.Equal("UI Root: Cash \"$140.00\"", Line("UI Root"));
	}

	[Fact]
	public void BuyingAVentureNeedsItsCostThenRaisesIt()
	{
		Player.Start("Main");
		Game.cash = 19;
		Wait(0.02f);
		Click("Newspaper Delivery", "Buy ");
		Assert.Contains("Amount \"0\"", Line("Newspaper Delivery"));
		Game.cash = 20;
		Wait(0.02f);
		Assert.Contains("Image sprite Newspaper Main", Line("Newspaper Delivery"));
		Click("Newspaper Delivery", "Buy ");
		Assert.Contains("Image sprite Newspaper Grey | Amount \"1\" | Run [2] button on | Profit \"+ $15.00\" | Progress slider hidden | Info \"\" | Buy [3] button off | Cost \"$25.00\"", Line("Newspaper Delivery"));
		Assert.Contains("GA event: Investment Unlock:Newspaper Delivery", log.ToString());
	}

	[Fact]
	public void AHiredManagerRerunsHisVenture()
	{
		Player.Start("Main");
		Menu("Managers");
		Game.cash = 1000;
		Wait(0.02f);
		Click("Lemon Manager");
		Assert.Matches("button off .*Check sprite", Line("Lemon Manager"));
		Assert.Contains("GA event: Manager Unlock:Lemonade Stand", log.ToString());
		Click("Lemonade Stand", "Run ");
		Wait(1);
		Assert.True(Game.cash > 5);
	}

	[Fact]
	public void AnUpgradeMultipliesEveryProfit()
	{
		Player.Start("Main");
		Menu("Upgrades");
		Game.cash = 10000;
		Wait(0.02f);
		Click("Business Cards");
		Assert.Matches("button off .*Check sprite", Line("Business Cards"));
		Assert.Contains("Profit \"+ $3.00\"", Line("Lemonade Stand"));
	}

	[Fact]
	public void AnEarnedAchievementTurnsYellowAtTheNextRefreshAndHasATooltip()
	{
		Player.Start("Main");
		Menu("Achievements");
		Game.ventures[0].amount = 24;
		Game.cash = 1000;
		Wait(0.02f);
		Click("Lemonade Stand", "Buy ");
		Assert.Equal(0.0375, Game.ventures[0].cooldownTime);
		Assert.DoesNotContain("yellow", Line("Achievement(Clone)"));
		Wait(2);
		Assert.Contains("yellow", Line("Achievement(Clone)"));
		Assert.Contains("Icon sprite Lemonade Main", Line("Achievement(Clone)"));
		Player.Hover(Item("Achievement(Clone)"));
		Assert.Contains("Text \"Lemonade Stand / Acquire 25 Lemonade Stand / Speed of Lemonade Stand profits increased by 50%\"", Line("Tooltip"));
		Player.Hover(-1);
		Assert.DoesNotContain("Tooltip", Show());
	}

	[Fact]
	public void AMenuButtonOpensItsPanelInsteadOfTheSwagAndClosesIt()
	{
		Player.Start("Main");
		string previous = "Swag:";
		foreach (var (button, row) in new[] { ("Upgrades", "Upgrade(Clone)"), ("Managers", "Manager(Clone)"), ("Achievements", "Achievement(Clone)"), ("Settings", "Mute") })
		{
			Menu(button);
			Assert.Contains(row, Show());
			Assert.DoesNotContain(previous, Show());
			Assert.DoesNotContain("Swag:", Show());
			previous = row;
		}
		Menu("Settings");
		Assert.DoesNotContain("Mute", Show());
		Assert.Contains("Swag:", Show());
	}

	[Fact]
	public void SettingsMuteAndShowTheCashAndTheAngelsAResetWouldEarn()
	{
		Player.Start("Main");
		Menu("Settings");
		Game.totalCash = 4000000;
		Game.totalPreviousCash = 5000000;
		Wait(0.02f);
		Assert.Contains("Cash Earned \"Cash Earned = / $4,000,000\" | All Time \"All Time Cash Earned = / $9,000,000\"", Show());
		Assert.Contains("Angel Reset \"and earn 1 / Angel Investors\"", Show());
		Click("Mute");
		Assert.Contains("toggle on", Line("Mute"));
		Assert.Equal(0, AudioListener.volume);
		Click("Mute");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ResetStartsANewGameWithAngelInvestors()
	{
		Player.Start("Main");
		Menu("Settings");
		Game.totalCash = 4000000;
		Game.ventures[0].amount = 5;
		Click("Lemonade Stand", "Run ");
		Click("Items:", "Reset ");
		Wait(0.2f);
		Assert.Contains("Angel Investors = 2 /", Line("Angel Investors"));
		Assert.Equal("UI Root: Cash \"$0.00\"", Line("UI Root"));
		Assert.Contains("Amount \"1\" | Run [0] button on | Profit \"+ $1.04\"", Line("Lemonade Stand"));
		Assert.Contains("Swag:", Show());
	}

	[Fact]
	public void SocialButtonsOpenTheRemoteConfigsLinks()
	{
		RemoteConfig();
		Player.Start("Main");
		WaitFor(() => ConfigLoader.Instance.RemoteConfig != null);
		Click("Swag:", "Facebook ");
		Click("Swag:", "Twitter ");
		Click("Swag:", "Hippo ");
		Assert.Equal("OpenURL https://www.facebook.com/AdVentureCapitalist?from=webplayer\nOpenURL https://twitter.com/AdVentureCap?from=remote\nOpenURL http://www.hyperhippo.ca/obde-via?from=webplayer\n", output.ToString());
		Assert.Contains("GA event: Button:Social:Facebook", log.ToString());
		Assert.Contains("GA event: Button:Social:Hippo", log.ToString());
	}

	[Fact]
	public void TheHippoPopupShowsWithItsBannerOnceTheConfigIsIn()
	{
		RemoteConfig();
		Player.Start("Main");
		WaitFor(() => Find<SocialMediaUIController>().HippoPopupLoaded);
		Click("Hippo Popup");
		Assert.DoesNotContain("Hippo Popup", Show());
		Assert.Equal("OpenURL http://www.hyperhippo.ca/obde-via?from=webplayer\n", output.ToString());
		Player.Start("Main");
		WaitFor(() => Show().Contains("Hippo Popup"));
		Click("Hippo Popup", "Close ");
		Assert.DoesNotContain("Hippo Popup", Show());
	}

	[Theory]
	[InlineData(null, null, "https://www.facebook.com/AdVentureCapitalist?from=webplayer", "")]
	[InlineData("", null, "https://www.facebook.com/AdVentureCapitalist", "No text file found")]
	[InlineData("Service temporarily unavailable", null, "https://www.facebook.com/AdVentureCapitalist", "Unable to parse remote config")]
	[InlineData(null, "file:///missing/RemoteConfig.xml", "https://www.facebook.com/AdVentureCapitalist", "Unable to load remote config")]
	public void TheConfigLoaderFallsBackToTheDefaultConfig(string text, string url, string facebook, string logged)
	{
		RemoteConfig(text, url);
		Engine.Load(() => { });
		WaitFor(() => ConfigLoader.Instance.RemoteConfig != null);
		Assert.Equal(facebook, ConfigLoader.Instance.RemoteConfig.GetMediaElement("FacebookLink").link);
		Assert.Equal(new[] { "ObdeViaBanner", "FacebookLink", "TwitterLink" }, ConfigLoader.Instance.RemoteConfig.mediaElements.Select(e => e.id));
		Assert.Contains(logged, log.ToString());
	}

	[Fact]
	public void TheViewportCameraFollowsItsCorners()
	{
		Player.Start("Main");
		Assert.Equal("Menu Camera: camera rect (0.5, 0, 0.5, 0.9) size 0.9", Line("Menu Camera"));
		Find<UIViewport>().bottomRight.localPosition = new Vector3(1.6f, 0);
		Wait(0.02f);
		Assert.Equal("Menu Camera: camera rect (0.5, 0.5, 0.5, 0.4) size 0.4", Line("Menu Camera"));
	}
}
