using UnityEngine;

public class AmmoUsedCost : MonoBehaviour
{

	public int AmmoUsedPrice;
	public int DestructionReward;
	int startCash;

	// Use this for initialization

	void Start()
	{
		this.AmmoUsedPrice = 0;
		this.DestructionReward = 0;

		startCash = PlayerPrefs.GetInt("cash");

	}

	// Update is called once per frame
	void Update()
	{
		// Cash gained since Start; negative if saved cash drops below that baseline.
		DestructionReward = PlayerPrefs.GetInt("cash") - startCash;
	}
}
