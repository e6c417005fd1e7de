/*
 * Takes damage until health reaches zero, then counts one kill, only once, and destroys the
 * helicopter three seconds later.
 */
using UnityEngine;

public class HeliAIController : MonoBehaviour
{
	public float Health = 100;
	bool dead;

	public void ApplyDamage (float damage)
	{
		if (dead) {
			return;
		}
		Health -= damage;
		print ("helicopter health : " + Health);
		if (Health <= 0) {
			Health = 0;
			dead = true;
			KS_GameController.Instance.EnemyDie ();
			Destroy (this.gameObject, 3);
		}
	}
}
