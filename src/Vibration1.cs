/*
 * Shakes the object around the local position saved in Start, drifting randomly each frame and
 * staying within 13.35 units on each axis.
 */
using UnityEngine;

public class Vibration1 : MonoBehaviour {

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
		// At 0.02 s per frame each axis moves at most 13.25 × 0.015 ≈ 0.2 units.
		transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(Random.Range(13.25f,-13.25f),Random.Range(13.25f,-13.25f),Random.Range(13.25f,-13.25f)) , Time.deltaTime*0.75f);
		transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, x - 13.35f, x + 13.35f),Mathf.Clamp (transform.localPosition.y, y - 13.35f, y + 13.35f), Mathf.Clamp (transform.localPosition.z, z - 13.35f, z + 13.35f));
	}
}
