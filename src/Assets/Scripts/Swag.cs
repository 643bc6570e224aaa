using UnityEngine;

public class Swag : MonoBehaviour {
	
	//a new game shows the swag panel
	public void Reset()
	{
		gameObject.SetActive(true);
	}
}
