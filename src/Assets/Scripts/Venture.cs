using UnityEngine;

public class Venture 
{
	public string name;
	public string imageName;
	public string bonusName;
	public string autoName;
	public int amount;
	public double costPer;
	public double profitPer;
	public double cooldownTime;
	public double currentTime;
	public double costForManager;
	public bool hasManager;
	
	public double Progress
	{
		get{return currentTime / cooldownTime;}
	}
	
	//each Angel Investor provides +2% investment value
	public double CalculateProfit(int angelInvestors)
	{
		return amount * profitPer * (1 + 0.02 * angelInvestors);
	}
}
