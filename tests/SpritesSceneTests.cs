using Xunit;

// The Sprites scene
public class SpritesSceneTests : Play
{
	public SpritesSceneTests()
	{
		Player.Start("Sprites");
	}

	[Fact]
	public void AVentureButtonRunsItsVentureOnceAClickAndAgainWithAManager()
	{
		Click("Venture 0");
		Assert.Contains("sprite Venture faded", Line("Venture 0"));
		Assert.Contains("click off | Cooldown sprite Bar scale 0.27", Line("Venture 0"));
		Click("Venture 0");
		Wait(0.1f);
		Assert.Equal(1, Game.cash);
		Game.ventures[0].hasManager = true;
		Click("Venture 0");
		Wait(1);
		Assert.True(Game.cash > 5);
	}

	[Fact]
	public void ABonusButtonBuysItsVenture()
	{
		Assert.Contains("faded", Line("Bonus 0"));
		Game.cash = 5;
		Wait(0.02f);
		Assert.DoesNotContain("faded", Line("Bonus 0"));
		Click("Bonus 0");
		Assert.Contains("click off | Label \"Squeezers: 2\" faded | Price \"Buy: $6.25\" faded", Line("Bonus 0"));
	}

	[Fact]
	public void AnUpgradeButtonBuysItsUpgrade()
	{
		Game.cash = 10000;
		Wait(0.02f);
		Assert.Matches(@"sprite Upgrade \| \[\d+\] click on", Line("Upgrade 0"));
		Click("Upgrade 0");
		Assert.Contains("click off | Check sprite Check", Line("Upgrade 0"));
		Assert.Equal(3, Game.ventures[0].profitPer);
	}

	[Fact]
	public void AnAchievementSpriteShowsItsGoalAndWhenItIsEarned()
	{
		Assert.Equal("Achievement 0: Icon sprite Locked | Title \"Lemonade Stand\" | Goal \"Get 25 Squeezers\" | Bonus \"Bonus: Time to build Squeezers reduced to 50%\"", Line("Achievement 0"));
		Game.ventures[0].amount = 24;
		Game.cash = 1000;
		Wait(0.02f);
		Click("Bonus 0");
		Assert.StartsWith("Achievement 0: Icon sprite Trophy | Check sprite Check |", Line("Achievement 0"));
	}

	[Fact]
	public void FixLayerSetsTheSortingOrder()
	{
		Assert.Equal("Background: sprite Background order -1", Line("Background"));
	}
}
