using UnityEngine;

public class Turretfire : MonoBehaviour
{
	public GameObject target;
	public GameObject[] targetPool;
	public int Range;
	public WeaponLauncher weapon;
	public float delay;
	float lastShotTime;
	bool fire;
	public string TargetTag;

	// Use this for initialization
	void Start ()
	{
		lastShotTime = Time.time;
		if( TargetTag == string.Empty )
		{
			print(gameObject.name);
		}
		// The pool is filled once here, so targets tagged after start are never picked up.
		targetPool = GameObject.FindGameObjectsWithTag(TargetTag);
		if( target == null && targetPool.Length > 0 )
		{
			target = targetPool[Random.Range(0, targetPool.Length)];
		}
	}

	void FixedUpdate ()
	{
		if( target == null && (targetPool.Length > 0) )
		{
			target = targetPool[Random.Range(0, targetPool.Length)]; // Get random target from our array of targets
		}
		else if( target )
		{
			Quaternion targetRotation = Quaternion.LookRotation(target.transform.position - transform.position);
			// Lerp factor deltaTime*5 turns part of the way each step, so aiming eases in rather
			// than snapping.
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 5);
			//rotate turret to face target

			float distance = Vector3.Distance(transform.position, target.transform.position);
			RaycastHit hit;
			Vector3 direction = (target.transform.position - transform.position).normalized;
			if (Physics.Raycast (transform.position, direction,out hit))
			{
				Debug.DrawLine (transform.position, hit.point, Color.green);
				if(hit.collider.tag == TargetTag) 
				{
					fire = true;
				} 
				else 
				{
					fire = false;
				}
			}

			// fire keeps its last value when the raycast hits nothing, so a stale true can still
			// allow a shot.
			if(distance < Range && fire)	
			{//if target is within range and the raycast is colliding with it
				float facing = Vector3.Dot (direction, transform.forward);
				// Dot of two unit vectors above 0.9 means the target is within about 25 degrees of
				// the turret's forward axis.
				if (facing > 0.9f)
				{//if target is withing fire cone
					// Cooldown: with delay 2 and a last shot at t=10, firing resumes only once
					// Time.time reaches 12.
					if( !weapon || lastShotTime + delay > Time.time )
					{
						return;
					}
					weapon.Shoot();
					lastShotTime = Time.time;
				}// END if target in fire cone
			}// END if target in range
		}
	}// END Update()	
}// END Class Turretfire
