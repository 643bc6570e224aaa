using Xunit;

// The OnGUI screen of the GUITest scene
public class GUITestSceneTests : Play
{
	GUITest Gui => Find<GUITest>();

	[Fact]
	public void RunningABusinessFillsItsBarThenPaysItsProfit()
	{
		Player.Start("GUITest");
		Click("GUI button \"Lemonade Stand");
		Assert.EndsWith("off", Line("GUI button \"Lemonade Stand").TrimEnd());
		Assert.DoesNotContain("GUI group \"\" (232, 118, 0, 36)", Show());
		Wait(0.1f);
		Assert.Contains("Cash $$$$: 1\"", Show());
		Assert.Contains("Total Cash Earned / $1\"", Show());
	}

	[Fact]
	public void BuyingABusinessCostsCashAndRaisesItsPrice()
	{
		Player.Start("GUITest");
		Gui.Cash = 5;
		Wait(0.02f);
		Click("GUI button \"Squeezers");
		Assert.Contains("\"Squeezers: 2 / Buy: $6.25\" (100, 115, 120, 40) off", Show());
		Assert.Contains("Cash $$$$: 0\"", Show());
		Click("GUI button \"Squeezers");
		Assert.Contains("Squeezers: 2 /", Show());
	}

	[Fact]
	public void AHiredManagerRerunsTheBusiness()
	{
		Player.Start("GUITest");
		Gui.Cash = 1000;
		Wait(0.02f);
		Click("GUI button \"Lemon ");
		Assert.Contains("GUI box \"(image)\" (90, 340, 65, 60)", Show());
		Assert.Equal(0, Gui.Cash);
		Click("GUI button \"Lemonade Stand");
		Wait(1);
		Assert.True(Gui.Cash > 5);
	}
}
