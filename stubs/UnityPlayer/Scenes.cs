// The console player's scenes: each is built in code the way its Unity scene file would set
// the inspector fields and connect the NGUI buttons; prefabs wait under an inactive holder.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Load(string name)
	{
		Action build = name switch { "Main" => MainScene, "Sprites" => Sprites, "GUITest" => GUITest, "ConfigLoaderTest" => ConfigLoaderTest, _ => null };
		if (build == null) throw new ArgumentException("No scene " + name + ": Main, Sprites, GUITest or ConfigLoaderTest");
		Engine.Load(build);
	}

	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var g = new GameObject(name, components);
		g.transform.parent = parent;
		return g;
	}

	static T Add<T>(string name, Transform parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	static T Button<T>(string name, Transform parent, MonoBehaviour target, string method) where T : UIWidgetContainer => Connect(Add<T>(name, parent), target, method);

	static T Connect<T>(T button, MonoBehaviour target, string method) where T : UIWidgetContainer
	{
		button.target = target;
		button.functionName = method;
		return button;
	}

	static Transform Prefabs()
	{
		GameObject holder = Make("Prefabs", null);
		holder.SetActive(false);
		return holder.transform;
	}

	static void MainScene()
	{
		Add<Camera>("Main Camera", null).orthographicSize = 1;
		Make("GameController", null, typeof(GameController));
		UISetup ui = Add<UISetup>("UI Root", null);
		Transform root = ui.transform;
		ui.totalMoneyEarned = Add<UILabel>("Cash", root);
		ui.investmentContainer = Make("Investments", root).transform;

		ui.menuPanel = Make("Menu", root).transform;
		ui.other = Add<UISprite>("Background", ui.menuPanel);
		ui.other.width = 500;
		ui.other.spriteName = "Panel";
		Button<UIButton>("Upgrades Button", ui.menuPanel, ui, "ShowUpgrades");
		Button<UIButton>("Managers Button", ui.menuPanel, ui, "ShowManagers");
		Button<UIButton>("Achievements Button", ui.menuPanel, ui, "ShowAchievements");
		Button<UIButton>("Settings Button", ui.menuPanel, ui, "ShowSettings");
		ui.upgrades = Panel("Upgrades", ui.menuPanel, out ui.upgradeScroll, out ui.upgradeContainer);
		ui.managers = Panel("Managers", ui.menuPanel, out ui.managerScroll, out ui.managerContainer);
		ui.achievements = Panel("Achievements", ui.menuPanel, out ui.achievementScroll, out ui.achievementContainer);
		ui.settings = Panel("Settings", ui.menuPanel, out ui.settingScroll, out Transform stats);
		ui.isMuted = Button<UIToggle>("Mute", stats, ui, "Mute");
		ui.cashEarned = Add<UILabel>("Cash Earned", stats);
		ui.cashEarnedAllTime = Add<UILabel>("All Time", stats);
		ui.angelInvestors = Add<UILabel>("Angel Investors", stats);
		Button<UIButton>("Reset", stats, ui, "Reset");
		ui.angelResetText = Add<UILabel>("Angel Reset", stats);
		ui.scrollBar = Add<UIScrollBar>("Scroll Bar", ui.menuPanel);

		ui.swagScript = Add<Swag>("Swag", ui.menuPanel);
		ui.swag = ui.swagScript.gameObject;
		SocialMediaUIController social = Add<SocialMediaUIController>("Social", root);
		Button<UIButton>("Facebook", ui.swag.transform, social, "OnClick_Facebook");
		Button<UIButton>("Twitter", ui.swag.transform, social, "OnClick_Twitter");
		Button<UIButton>("Hippo", ui.swag.transform, social, "OnClick_Hippo");
		social.HippoPopup = Button<UIButton>("Hippo Popup", social.transform, social, "OnClick_HippoPopup").gameObject;
		Button<UIButton>("Close", social.HippoPopup.transform, social, "OnClick_CloseHippoPopup");
		social.HippoPopup.SetActive(false);

		ui.tooltip = Add<MouseoverTooltip>("Tooltip", ui.menuPanel);
		ui.tooltip.label = Add<UILabel>("Text", ui.tooltip.transform);
		ui.tooltip.spriteBG = Add<UISprite>("Background", ui.tooltip.transform);
		ui.tooltip.spriteBG.width = 200;
		ui.tooltip.tooltipBG = ui.tooltip.spriteBG.transform;

		UIViewport viewport = Make("Menu Camera", null, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport>();
		viewport.topLeft = Make("Top Left", ui.menuPanel).transform;
		viewport.topLeft.localPosition = new Vector3(0, 0.8f);
		viewport.bottomRight = Make("Bottom Right", ui.menuPanel).transform;
		viewport.bottomRight.localPosition = new Vector3(1.6f, -1);

		Transform prefabs = Prefabs();
		IndividualInvestment ii = Add<IndividualInvestment>("Investment", prefabs);
		ii.label = Add<UILabel>("Name", ii.transform);
		ii.image = Add<UISprite>("Image", ii.transform);
		ii.quantity = Add<UILabel>("Amount", ii.transform);
		ii.buyProgressBtn = Button<UIButton>("Run", ii.transform, ii, "VentureCooldown");
		ii.profitPer = Add<UILabel>("Profit", ii.transform);
		ii.progress = Add<UISlider>("Progress", ii.transform);
		ii.info = Add<UILabel>("Info", ii.transform);
		ii.buyBonusBtn = Button<UIButton>("Buy", ii.transform, ii, "PurchaseVenture");
		ii.costForNext = Add<UILabel>("Cost", ii.transform);
		ui.investment = ii.gameObject;

		Manager manager = Make("Manager", prefabs, typeof(Manager), typeof(UIButton)).GetComponent<Manager>();
		Connect(manager.GetComponent<UIButton>(), manager, "PurchaseManager");
		manager.managerName = Add<UILabel>("Name", manager.transform);
		manager.description = Add<UILabel>("Description", manager.transform);
		manager.icon = Add<UISprite>("Icon", manager.transform);
		manager.price = Add<UILabel>("Price", manager.transform);
		manager.checkmark = Add<UISprite>("Check", manager.transform);
		manager.checkmark.spriteName = "Check";
		ui.managerUI = manager.gameObject;

		AchievementButton achievement = Make("Achievement", prefabs, typeof(AchievementButton), typeof(UISprite), typeof(UIButton)).GetComponent<AchievementButton>();
		achievement.icon = Add<UISprite>("Icon", achievement.transform);
		ui.achievementUI = achievement.gameObject;

		UpgradeItem upgrade = Make("Upgrade", prefabs, typeof(UpgradeItem), typeof(UIButton)).GetComponent<UpgradeItem>();
		Connect(upgrade.GetComponent<UIButton>(), upgrade, "PurchaseUpgrade");
		upgrade.upgradeName = Add<UILabel>("Name", upgrade.transform);
		upgrade.description = Add<UILabel>("Effect", upgrade.transform);
		upgrade.icon = Add<UISprite>("Icon", upgrade.transform);
		upgrade.price = Add<UILabel>("Price", upgrade.transform);
		upgrade.checkmark = Add<UISprite>("Check", upgrade.transform);
		upgrade.checkmark.spriteName = "Check";
		ui.upgradeUI = upgrade.gameObject;
	}

	static GameObject Panel(string name, Transform parent, out Transform scroll, out Transform container)
	{
		GameObject panel = Make(name, parent);
		scroll = Make("Scroll", panel.transform).transform;
		container = Make("Items", scroll).transform;
		return panel;
	}

	static void Sprites()
	{
		Add<Camera>("Main Camera", null);
		GameController controller = Add<GameController>("GameController", null);
		GameState game = new GameState();
		controller.ventureButtons = new VentureButton[game.ventures.Count];
		controller.bonusButtons = new BonusButton[game.ventures.Count];
		controller.upgradeButtons = new UpgradeButton[game.upgrades.Count];
		controller.achievementSprites = new AchievementSprite[game.achievements.Count];
		for (int i = 0; i < game.ventures.Count; i++)
		{
			SpriteRenderer button = Sprite("Venture " + i, null, "Venture", typeof(VentureButton), typeof(Collider2D));
			VentureButton venture = controller.ventureButtons[i] = button.GetComponent<VentureButton>();
			venture.button = button;
			venture.cooldown = Sprite("Cooldown", venture.transform, "Bar");
			venture.label = Add<TextMesh>("Label", venture.transform);
			venture.price = Add<TextMesh>("Price", venture.transform);
			venture.controller = controller;

			button = Sprite("Bonus " + i, null, "Bonus", typeof(BonusButton), typeof(Collider2D));
			BonusButton bonus = controller.bonusButtons[i] = button.GetComponent<BonusButton>();
			bonus.button = button;
			bonus.enabledSprite = button.sprite;
			bonus.disabledSprite = new Sprite { name = "Bonus Grey" };
			bonus.label = Add<TextMesh>("Label", bonus.transform);
			bonus.price = Add<TextMesh>("Price", bonus.transform);
			bonus.controller = controller;
		}
		for (int i = 0; i < game.upgrades.Count; i++)
		{
			SpriteRenderer button = Sprite("Upgrade " + i, null, "Upgrade", typeof(UpgradeButton), typeof(Collider2D));
			UpgradeButton upgrade = controller.upgradeButtons[i] = button.GetComponent<UpgradeButton>();
			upgrade.button = button;
			upgrade.available = button.sprite;
			upgrade.unavailable = new Sprite { name = "Upgrade Grey" };
			upgrade.checkmark = Sprite("Check", upgrade.transform, "Check");
			upgrade.title = Add<TextMesh>("Title", upgrade.transform);
			upgrade.effect = Add<TextMesh>("Effect", upgrade.transform);
			upgrade.cost = Add<TextMesh>("Cost", upgrade.transform);
			upgrade.controller = controller;
		}
		for (int i = 0; i < game.achievements.Count; i++)
		{
			AchievementSprite achievement = controller.achievementSprites[i] = Add<AchievementSprite>("Achievement " + i, null);
			achievement.icon = Sprite("Icon", achievement.transform, "Locked");
			achievement.notEarnedSprite = achievement.icon.sprite;
			achievement.earnedSprite = new Sprite { name = "Trophy" };
			achievement.checkmark = Sprite("Check", achievement.transform, "Check");
			achievement.title = Add<TextMesh>("Title", achievement.transform);
			achievement.goal = Add<TextMesh>("Goal", achievement.transform);
			achievement.bonus = Add<TextMesh>("Bonus", achievement.transform);
			achievement.controller = controller;
		}
		Sprite("Background", null, "Background", typeof(FixLayer)).GetComponent<FixLayer>().sortingOrder = -1;
	}

	// a placeholder sprite on a new object beside the given components
	static SpriteRenderer Sprite(string name, Transform parent, string sprite, params Type[] components)
	{
		SpriteRenderer renderer = Make(name, parent, components).AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = sprite };
		return renderer;
	}

	static void GUITest()
	{
		GUITest gui = Add<GUITest>("GUITest", null);
		gui.fullTex = new Texture2D { name = "Full" };
		gui.checkMark = new Texture2D { name = "Check Mark" };
	}

	static void ConfigLoaderTest()
	{
		ConfigLoaderTest test = Add<ConfigLoaderTest>("ConfigLoaderTest", null);
		test.localConfigFile = Resources.Load<TextAsset>("LocalConfig");
		test.configFile = Resources.Load<TextAsset>("DefaultConfig");
	}
}
