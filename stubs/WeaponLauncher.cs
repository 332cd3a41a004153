// Stand-in for the weapon asset's launcher component: Shoot fires the round prefab it holds from
// the launcher's position and rotation while it has Ammo.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public int Ammo;
    public GameObject Round;

    public void Shoot()
    {
        if (Ammo <= 0) return;
        Ammo--;
        Instantiate(Round, transform.position, transform.rotation);
    }
}
