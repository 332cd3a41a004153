using UnityEngine;

public class fuelControler : MonoBehaviour {
	float t;
	public float t1;
	// Use this for initialization
	void Start () {

		t = Time.time;
	

	}
	
	// Update is called once per frame
	void Update () {
		// After t1 seconds from start, the game goes back to scene index 0.
		if (t+ t1< Time.time) {

			Application.LoadLevel (0);
				} 
	}

}
