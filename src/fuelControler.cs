using UnityEngine;

public class fuelControler : MonoBehaviour {
	float startTime;
	public float t1;
	// Use this for initialization
	void Start () {

		startTime = Time.time;
	

	}
	
	// Update is called once per frame
	void Update () {
		// After t1 seconds from start, the game goes back to scene index 0.
		if (startTime+ t1< Time.time) {

			Application.LoadLevel (0);
				} 
	}

}
