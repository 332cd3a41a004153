using UnityEngine;

public class jetsInstantiation : MonoBehaviour {

	// Use this for initialization

	public GameObject F16;
	public GameObject carrier;
	int spawned;
	public int Quantity;

	void Start ()
	{

		spawned = 0;
		// First spawn after 2 seconds, then one every 40 seconds.
		InvokeRepeating ("spawnJet" ,2f,40f);
		

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void spawnJet ()
	{
		// Stops spawning once Quantity jets exist; spawned is never reset.
		if (spawned<Quantity) {
			// Jets appear within 2000 units horizontally and 400 to 600 units above the carrier.
			Instantiate (F16, carrier.transform.position + new Vector3 (Random.Range (-2000, 2000), Random.Range (400, 600), Random.Range (-2000, 2000)), Quaternion.identity);
			spawned++;
		}
	}
}
