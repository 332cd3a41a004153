using UnityEngine;

public class WaterCollision : MonoBehaviour {

	public GameObject Effect ; 
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter( Collision col)
	{

		if(col.gameObject.tag == "water")
		{
			// Splash appears at the first contact point before this object is removed.
			Instantiate(Effect,col.contacts[0].point,Quaternion.identity);
			Destroy(gameObject);
				
		}
	
	}
}
