using UnityEngine;

public class testeeee : MonoBehaviour {

	// Use this for initialization
	public float minimum = 10.0f;	
	public float maximum = 20.0f;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void entr ()
	{

		print ("yes");
	}
	public void exit ()
	{
		print ("exit");
	}
}
