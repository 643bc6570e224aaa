using Xunit;

// The rules of GameState that the jobs rest on
public class RulesTests
{
	readonly GameState game = new GameState();

	[Fact]
	public void AVentureIsBoughtOnlyWithItsCostAndThenCostsAQuarterMore()
	{
		game.Purchase(game.ventures[0]);
		Assert.Equal(1, game.ventures[0].amount);
		game.cash = 6;
		game.Purchase(game.ventures[0]);
		Assert.Equal(2, game.ventures[0].amount);
		Assert.Equal(1, game.cash);
		Assert.Equal(6.25, game.ventures[0].costPer);
	}

	[Fact]
	public void AManagerIsHiredOnlyOnceAndOnlyWithHisCost()
	{
		game.cash = 2999;
		game.PurchaseAuto(game.ventures[0]);
		game.PurchaseAuto(game.ventures[0]);
		game.PurchaseAuto(game.ventures[1]);
		Assert.Equal(1999, game.cash);
		Assert.True(game.ventures[0].hasManager);
		Assert.False(game.ventures[1].hasManager);
	}

	[Fact]
	public void AnUpgradeIsBoughtOnlyOnceAndOnlyWithItsCost()
	{
		game.cash = 9999;
		game.Purchase(game.upgrades[0]);
		Assert.False(game.upgrades[0].purchased);
		game.cash = 20000;
		game.Purchase(game.upgrades[0]);
		game.Purchase(game.upgrades[0]);
		Assert.Equal(10000, game.cash);
		Assert.Equal(3, game.ventures[9].profitPer / 1000000);
	}

	[Fact]
	public void AchievementsAreEarnedOnceAtTheirAmountAndEverythingWaitsForTheLastVenture()
	{
		game.cash = 1e12;
		foreach (Venture venture in game.ventures) venture.amount = 24;
		game.Purchase(game.ventures[0]);
		game.Purchase(game.ventures[0]);
		Assert.True(game.achievements[0].earned);
		Assert.Equal(0.075 / 2, game.ventures[0].cooldownTime);
		for (int i = 1; i < 9; i++) game.Purchase(game.ventures[i]);
		Assert.False(game.achievements[10].earned);
		game.Purchase(game.ventures[9]);
		Assert.True(game.achievements[10].earned);
		game.Purchase(game.ventures[1]);
		Assert.Equal(0.075 / 4, game.ventures[0].cooldownTime);
		Assert.Equal(1.5 / 4, game.ventures[1].cooldownTime);
	}

	[Fact]
	public void ResetBanksTheCashForAngelsThatEachAddTwoPercent()
	{
		game.totalPreviousCash = 990000;
		game.totalCash = 3000000;
		game.cash = 50;
		game.upgrades[0].purchased = true;
		game.Reset();
		Assert.Equal(3990000, game.totalPreviousCash);
		Assert.Equal(1, game.angelInvestors);
		Assert.Equal(0, game.cash + game.totalCash);
		Assert.False(game.upgrades[0].purchased);
		Assert.Equal(1.02, game.ventures[0].CalculateProfit(game.angelInvestors));
	}
}
