/*
 * Missile that explodes on impact or after three seconds. A cub-tagged hit destroys only that
 * object; any other hit except one tagged arms destroys, after 0.45 s, each cached cub within 20
 * units of the contact.
 */
using UnityEngine;

public class missile : MonoBehaviour {

	// Use this for initialization

	public GameObject maxExplosion; 
	public GameObject[] cubes;
	

	void Start () 
	{
		// Cached once, so cubes spawned later are not area-damaged; destroyed entries become null
		// and are skipped.
		cubes = GameObject.FindGameObjectsWithTag ("cub"); 
		Invoke ("FinalExplosion",3f);

		Destroy (gameObject, 3f);



	}
	
	// Update is called once per frame
	void Update () 
	{
	


	}

	void OnCollisionEnter ( Collision col )
	{

		print ("collision");
		if (col.gameObject.tag == "cub") 
		{
			ContactPoint contact = col.contacts [0];
			GameObject explosion = Instantiate (maxExplosion, contact.point, transform.rotation);
			
			Destroy (col.gameObject);
			Destroy (gameObject);
			Destroy (explosion, 1);
		} 
		else 
		{
			// Arms-tagged hits do nothing, so the missile keeps flying.
			if (col.gameObject.tag == "arms") {
			} else {
				ContactPoint contact = col.contacts [0];
				GameObject explosion = Instantiate (maxExplosion, contact.point, transform.rotation);
				for (int i=0; i<cubes.Length; i++) {
					if (cubes [i] != null) {
						float distance = Vector3.Distance (cubes [i].transform.position, contact.point);
						if (distance < 20) {
							Destroy (cubes [i], 0.45f);
						} 
					}
				}

				Destroy (explosion, 1);
				Destroy (gameObject);
			}
		}

	}

	void FinalExplosion ()
	{
			GameObject explosion = Instantiate (maxExplosion, transform.position, transform.rotation);
			
			Destroy (explosion, 1);
		


	}
}
