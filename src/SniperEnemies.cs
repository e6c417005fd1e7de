using UnityEngine;

/// <summary>
/// The ground AI that a landed sky diver hands over to; KS_DamageManager reaches it through
/// SendMessage("damageHit").
/// </summary>
public class SniperEnemies : MonoBehaviour
{
	public Transform[] AlertPoints;
	public float Health = 100;
	bool dead;

	public void damageHit (float dmg)
	{
		if (dead) {
			return;
		}
		Health -= dmg;
		print ("sniper enemy health : " + Health);
		if (Health <= 0) {
			Health = 0;
			dead = true;
			KS_GameController.Instance.EnemyDie ();
			Destroy (this.gameObject, 3);
		}
	}
}
