using UnityEngine;

public abstract class Upgrade 
{
	public string name;
	public double cost;
	public bool purchased;
	
	public abstract string Effect{get;}
	public abstract void Apply(GameState state);
}
