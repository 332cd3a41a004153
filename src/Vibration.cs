/*
 * Shakes the object around the local position saved in Start, drifting randomly each frame and
 * staying within 0.35 units on each axis.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {

	public int speed;
	private float x,y,z;

	void Start () 
	{
		x = transform.localPosition.x;
		y = transform.localPosition.y;
		z = transform.localPosition.z;
	}


	void Update ()
	{
		// At 0.02 s per frame each axis moves at most 1.25 × 0.002 = 0.0025 units.
		transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(Random.Range(1.25f,-1.25f),Random.Range(1.25f,-1.25f),Random.Range(1.25f,-1.25f)) , Time.deltaTime*0.1f);
		transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, x - 0.35f, x + 0.35f),Mathf.Clamp (transform.localPosition.y, y - 0.35f, y + 0.35f), Mathf.Clamp (transform.localPosition.z, z - 0.35f, z + 0.35f));
	}
}
