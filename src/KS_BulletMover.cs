/*
 * Moves a projectile along its forward axis through its Rigidbody, ramping speed toward a cap, and
 * destroys it after Lifetime seconds or on collision. When the struck object's tag matches an
 * entry in targetTag, it spawns a hit effect at that object and passes damage to the first damage
 * receiver it finds there. Other objects get an effect parented to them, unless they share the
 * bullet's own tag.
 */
using UnityEngine;

public class KS_BulletMover : MonoBehaviour
{

	public int Lifetime;
	public float Speed = 80.0f;
	public float SpeedMax = 80.0f;
	public float SpeedMult = 1.0f;
	public float damage;
	public GameObject hitEffect;
	public string[] targetTag;
	void Start () 
	{
		Destroy(this.gameObject, Lifetime);
	}
	
	void FixedUpdate () 
	{
		if (!this.GetComponent<Rigidbody>()) return;
		// Speed grows by SpeedMult per second of physics time until it reaches SpeedMax, and can
		// overshoot by one step. With the defaults both are 80, so speed stays constant.
		if(Speed < SpeedMax) Speed += SpeedMult * Time.fixedDeltaTime;
		// Velocity is overwritten every physics step, so impulses from gravity or contacts never
		// build up on the bullet.
		this.GetComponent<Rigidbody>().velocity = this.transform.forward * Speed;
	}

	void OnCollisionEnter(Collision col)
	{
		for (int i = 0; i < targetTag.Length; i++)
		{
			if (col.gameObject.tag.Equals (targetTag [i]))
			{
				GameObject hitFx = Instantiate (hitEffect, col.gameObject.transform.position, Quaternion.identity);
				Destroy (hitFx, 3);
				// Only the first receiver in this order gets damaged: player, helicopter, damage
				// manager, then tank.
				if (col.gameObject.GetComponent<FPSPlayer> ())
				{
					col.gameObject.GetComponent<FPSPlayer> ().ApplyDamage (damage, null, false);
				} 
				else if(col.gameObject.GetComponent<HeliAIController>())
				{
					hitFx.transform.parent = col.gameObject.transform;
					col.gameObject.GetComponent<HeliAIController> ().ApplyDamage (damage);
				}
				else if(col.gameObject.GetComponent<KS_DamageManager>())
				{
					col.gameObject.GetComponent<KS_DamageManager> ().ApplyDamage (
						damage, 
						Vector3.zero, 
						Vector3.zero, 
						this.transform, 
						true, 
						false);
				}
				else if(col.gameObject.GetComponent<TankController>())
				{
					col.gameObject.GetComponent<TankController> ().Damage (damage);
				}
				Destroy (this.gameObject);
				return;
			} 
			else if(i == targetTag.Length - 1 && !col.gameObject.tag.Equals(this.tag))
			{
				print ("else here");
				// This runs only when the last target tag has also failed to match, so a
				// non-target hit is handled once per collision. If targetTag is empty or the
				// object shares the bullet's tag, nothing happens and the bullet survives.
				GameObject hitFx = Instantiate (hitEffect, gameObject.transform.position, Quaternion.identity);
				hitFx.transform.parent = col.gameObject.transform;
				Destroy (hitFx, 3);
				print ("col.GameObject.Name :" + col.gameObject.name +  "TAG :" + col.gameObject.tag);
				Destroy (this.gameObject);
			}
		}
	}
}
