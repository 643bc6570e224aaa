using UnityEngine;

public class UpgradeItem : MonoBehaviour {
	public UILabel description;
	public UILabel upgradeName;
	public UILabel price;
	private UIButton buyBtn;
	
	private Upgrade upgrade;
	[HideInInspector]
	public GameController controller;
	[HideInInspector]
	public string imageName;
	
	public UISprite icon;
	public UISprite checkmark;
	
	void Awake()
	{
		buyBtn = gameObject.GetComponent<UIButton>();
	}
	
	public void Init(Upgrade u)
	{
		upgrade = u;
		upgradeName.text = upgrade.name;
		description.text = upgrade.Effect;
		price.text = string.Format("{0:C0}", upgrade.cost);
		checkmark.enabled = upgrade.purchased;
	}
	
	void Update()
	{
		bool isAffordable = controller.game.cash >= upgrade.cost;
		
		if(!upgrade.purchased && isAffordable)
		{
			buyBtn.isEnabled = true;
			icon.spriteName = imageName + " Main";
		}
		else
		{
			buyBtn.isEnabled = false;
			icon.spriteName = imageName + " Grey";
		}
	}
	
	public void PurchaseUpgrade()
	{
		controller.game.Purchase(upgrade);
		checkmark.enabled = upgrade.purchased;
	}
}
