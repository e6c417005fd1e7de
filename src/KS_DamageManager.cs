/*
 * Passes hits on one collider to the object in damageGameObject. When this collider is tagged
 * Head, the incoming damage is replaced by a fixed headShotDamage, and the head hit is reported
 * and the headShot clip played. typeOfEnemy chooses the route: SkyDiver calls that object's
 * SkyDiver component directly, while Normal sends a damageHit message that is dropped if nothing
 * receives it. OnEnable caches the transform used to place the clip.
 */
using UnityEngine;

public class KS_DamageManager : MonoBehaviour 
{


	/// <summary>
	/// SkyDiver sets every child manager to SkyDiver while falling and back to Normal on landing.
	/// </summary>
	public enum Type{Normal, SkyDiver};

	public Type typeOfEnemy;
	[Tooltip("Amount to increase or decrease base damage of weapon hit on this collider (increase for head shots, decrease for limb hits).")]
	public const float headShotDamage = 210.0f;
	bool headShotState = false;
	[Tooltip("Sound effect to use for a hit on this collider (doesn't have to be a head shot).")]
	public AudioClip headShot;
	Transform myTransform;
	Rigidbody thisRigidBody;
	[Header("GameObject OF Damage Script")]
	public GameObject damageGameObject;
	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer , bool isExplosion)
	{
		if (damageGameObject)
		{
			if (typeOfEnemy.Equals (Type.SkyDiver)) {
				if (this.gameObject.tag.Equals ("Head")) {
					// A head hit ignores the incoming damage and always applies 210.
					damageGameObject.GetComponent<SkyDiver> ().damageHit (headShotDamage);
					KS_GameController.Instance.ref_GamePlayController.getHitPoint (this.gameObject.tag);
					PlayAudioAtPos.PlayClipAt (headShot, myTransform.position, 0.6f, 0, 1.0f, 1.0f, 500);
				} else {
					damageGameObject.GetComponent<SkyDiver>().damageHit (damage);
				}
			}
			else {
				if (this.gameObject.tag.Equals ("Head")) {
					damageGameObject.SendMessage ("damageHit", headShotDamage, SendMessageOptions.DontRequireReceiver);
					KS_GameController.Instance.ref_GamePlayController.getHitPoint (this.gameObject.tag);
					PlayAudioAtPos.PlayClipAt (headShot, myTransform.position, 0.6f, 0, 1.0f, 1.0f, 500);
				} else {
					damageGameObject.SendMessage ("damageHit", damage, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else 
		{
			// Without a target object, the hit is only logged and no damage is applied.
			print ("Damage gamobject reference missing");
		}
	}


	[Tooltip("Amount of physics force to apply with weapon hit on this collider.")]
	public float damageForce = 2.75f;
	
	void Start () 
	{

	}
	
	void OnEnable() 
	{
		myTransform = transform;
		headShotState = false;
		thisRigidBody = myTransform.GetComponent<Rigidbody>();
	}
}
