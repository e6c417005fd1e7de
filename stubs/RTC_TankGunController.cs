// Stand-in for the tank asset's RTC_TankGunController: Fire launches its projectile from the barrel.
using UnityEngine;

public class RTC_TankGunController : MonoBehaviour
{
    public GameObject projectile;
    public Transform barrel;

    public void Fire()
    {
        Instantiate(projectile, barrel.position, barrel.rotation);
    }
}
