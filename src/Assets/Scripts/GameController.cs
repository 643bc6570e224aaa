using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour 
{
	[HideInInspector]
	public GameState game;
	[HideInInspector]
	public List<IndividualInvestment> individualInvestments = new List<IndividualInvestment>();
	[HideInInspector]
	public List<Manager> managerItems = new List<Manager>();
	[HideInInspector]
	public List<AchievementButton> achievementButtons = new List<AchievementButton>();
	[HideInInspector]
	public List<UpgradeItem> upgradeItems = new List<UpgradeItem>();
	
	public VentureButton[] ventureButtons = new VentureButton[0];
	public BonusButton[] bonusButtons = new BonusButton[0];
	public UpgradeButton[] upgradeButtons = new UpgradeButton[0];
	public AchievementSprite[] achievementSprites = new AchievementSprite[0];
	
	void Awake()
	{
		game = new GameState();
	}
	
	void Start()
	{
		InitSprites();
	}
	
	//the sprite buttons of the scene are handed the game's objects here
	void InitSprites()
	{
		for(int i = 0; i < ventureButtons.Length; i++)
		{
			ventureButtons[i].StopAllCoroutines();
			ventureButtons[i].Init(game.ventures[i]);
			bonusButtons[i].Init(game.ventures[i]);
		}
		for(int i = 0; i < upgradeButtons.Length; i++)
		{
			upgradeButtons[i].Init(game.upgrades[i]);
		}
		for(int i = 0; i < achievementSprites.Length; i++)
		{
			achievementSprites[i].Init(game.achievements[i]);
		}
	}
	
	public void ResetInvestments()
	{
		for(int i = 0; i < individualInvestments.Count; i++)
		{
			individualInvestments[i].StopAllCoroutines();
			individualInvestments[i].Init(game.ventures[i]);
			managerItems[i].SetText(game.ventures[i]);
		}
		for(int i = 0; i < achievementButtons.Count; i++)
		{
			achievementButtons[i].achievement = game.achievements[i];
			achievementButtons[i].CreateTooltipText();
			achievementButtons[i].UpdateAchievements();
		}
		for(int i = 0; i < upgradeItems.Count; i++)
		{
			upgradeItems[i].Init(game.upgrades[i]);
		}
		InitSprites();
	}
}
