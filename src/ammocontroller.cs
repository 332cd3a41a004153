using UnityEngine;

public class ammocontroller : MonoBehaviour {


	public int ammoPrice;
	// Use this for initialization
	void Start () 
	{
		// Each spawned round adds its price to the running total on the object named GUI.
		GameObject.Find ("GUI").GetComponent<AmmoUsedCost>().AmmoUsedPrice+= ammoPrice ;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
