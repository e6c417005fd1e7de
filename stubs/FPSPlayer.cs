// Stand-in for the first-person player asset's FPSPlayer: only the damage that bullets deal.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;

    public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
    {
        hitPoints -= damage;
        print("player hit points : " + hitPoints);
    }
}
