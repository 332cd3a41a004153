// Stand-in for the weapon asset's damage component: the object is destroyed once HP is 0 or less.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int HP = 100;

    void Update()
    {
        if (HP <= 0) Destroy(gameObject);
    }
}
