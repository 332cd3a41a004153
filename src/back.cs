using UnityEngine;

public class back : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{
		// Escape returns to the scene named tm.
		Application.LoadLevel ("tm");
		}
	}
}
