using UnityEngine;
using System;
using System.Collections.Generic;

public class GameState 
{
	public static bool isMuted;
	
	public List<Venture> ventures;
	public List<Upgrade> upgrades;
	public List<Achievement> achievements;
	public double cash;
	public double totalCash;
	public double totalPreviousCash;
	public int angelInvestors;
	
	private const double expenseRate = 1.25;
	
	public GameState()
	{
		NewGame();
	}
	
	void NewGame()
	{
		ventures = new List<Venture>();
		AddVenture("Lemonade Stand", "Lemonade", "Squeezers", "Lemon Manager", 5, 1, 0.075, 1000);
		AddVenture("Newspaper Delivery", "Newspaper", "Paperboys", "News Manager", 20, 15, 1.5, 5000);
		AddVenture("Car Wash", "CarWash", "Washers", "Wash Manager", 150, 70, 3.5, 10000);
		AddVenture("Pizza Delivery", "Pizza", "Deliverers", "Pizza Manager", 500, 300, 6, 25000);
		AddVenture("YouTube Channel", "YouTube", "Vloggers", "YouTube Manager", 2000, 1200, 10, 50000);
		AddVenture("Shrimp Boat", "Fishing", "Fishermen", "Shrimp Admiral", 19000, 7200, 15, 100000);
		AddVenture("Donut Shops", "Donut", "Chefs", "Head Chef", 37000, 30000, 26, 200000);
		AddVenture("Banks", "Bank", "Vampires", "The Dark Lord", 101000, 201000, 50, 750000);
		AddVenture("Oil Derricks", "Oil", "Peons", "Oil Baron", 879000, 510000, 70, 1500000);
		AddVenture("Game Studio", "GameStudio", "Neck Beards", "Jordan Wexley", 1500000, 1000000, 90, 5000000);
		ventures[0].amount = 1;
		
		achievements = new List<Achievement>();
		foreach(Venture venture in ventures)
		{
			achievements.Add(new CollectBonusAchievement{name = venture.name, ventureName = venture.name, amountToEarn = 25, timeBonus = 0.5});
		}
		achievements.Add(new CollectEverythingAchievement{name = "Mogul", amountToEarn = 25, timeBonus = 0.5});
		
		upgrades = new List<Upgrade>();
		upgrades.Add(new EverythingUpgrade{name = "Business Cards", cost = 10000, profitBonus = 3});
		upgrades.Add(new EverythingUpgrade{name = "Stock Options", cost = 1000000, profitBonus = 3});
		upgrades.Add(new EverythingUpgrade{name = "Monopoly", cost = 100000000, profitBonus = 3});
	}
	
	void AddVenture(string name, string imageName, string bonusName, string autoName, double cost, double profit, double time, double managerCost)
	{
		ventures.Add(new Venture{name = name, imageName = imageName, bonusName = bonusName, autoName = autoName, costPer = cost, profitPer = profit, cooldownTime = time, costForManager = managerCost});
	}
	
	public void Purchase(Venture venture)
	{
		if(cash < venture.costPer)
		{
			return;
		}
		cash -= venture.costPer;
		venture.amount++;
		venture.costPer *= expenseRate;
		foreach(Achievement achievement in achievements)
		{
			if(!achievement.earned && achievement.Check(this))
			{
				achievement.earned = true;
				achievement.Apply(this);
			}
		}
	}
	
	public void Purchase(Upgrade upgrade)
	{
		if(upgrade.purchased || cash < upgrade.cost)
		{
			return;
		}
		cash -= upgrade.cost;
		upgrade.purchased = true;
		upgrade.Apply(this);
	}
	
	public void PurchaseAuto(Venture venture)
	{
		if(venture.hasManager || cash < venture.costForManager)
		{
			return;
		}
		cash -= venture.costForManager;
		venture.hasManager = true;
	}
	
	public void Finished(Venture venture)
	{
		double profit = venture.CalculateProfit(angelInvestors);
		cash += profit;
		totalCash += profit;
	}
	
	public int CalculateAngelInvestors(double lifetimeCash)
	{
		return (int)Math.Floor(Math.Sqrt(lifetimeCash / 1000000));
	}
	
	public void Reset()
	{
		totalPreviousCash += totalCash;
		angelInvestors = CalculateAngelInvestors(totalPreviousCash);
		cash = 0;
		totalCash = 0;
		NewGame();
	}
}
