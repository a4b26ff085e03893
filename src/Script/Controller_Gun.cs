/*
 * Spawns Projectile at the fire position, on demand or on a timer, but only while gameplay runs
 * and the enemy is at least 5 units away.
 */
using UnityEngine;

public class Controller_Gun : MonoBehaviour
{
    public Transform ProjectileFirePosition;
    public GameObject Projectile;

    public bool AllowFire = true;
    [Range(-1, 60)]
    public int FireLoopInterval = -1;

    void Start()
    {
        if (FireLoopInterval > 0)
        {
            // The interval is drawn once, with the int upper bound excluded: FireLoopInterval 10
            // gives 10, 11 or 12 seconds.
            InvokeRepeating("Fire", 5, UnityEngine.Random.Range(FireLoopInterval, FireLoopInterval + 3));
        }
    }

    public void Fire()
    {
        if (!Manager_Gameplay.Instance.Playing) return;

        if (Manager_Gameplay.Instance.DistanceBetweenPlayerAndEnemy < 5) return;

        if (AllowFire)
            Instantiate(Projectile, ProjectileFirePosition.position, ProjectileFirePosition.rotation);
    }
}
