/*
 * Tracks health for an object that dies and respawns. Kill20 and HealthCheck lead to Kill, which
 * stops firing, physics, collision and rendering and counts a kill on the HUD. One second later,
 * Born moves the object ahead of the player and restores all of these. Controller_Move and
 * Controller_AI read the static Instance's Dead flag to pause.
 */
using UnityEngine;

public class Controller_Health : MonoBehaviour
{
    public static Controller_Health Instance;

    [Range(0, 100)]
    public int Health = 100;
    public bool Dead = false;
    public GameObject DeadParticle;

    private bool canKillMe = true;

    void Awake()
    {
        Instance = this;
    }

    public void HealthCheck()
    {
        if (Health <= 0)
        {
            Kill();
        }
    }

    public void Kill()
    {
        // This guard turns repeat calls during death into no-ops, so the HUD kill count rises once
        // per death.
        if (Dead) return;

        Dead = true;
        GetComponent<Controller_Gun>().AllowFire = false;
        canKillMe = false;
        Health = 0;
        Debug.Log("I Dead [" + transform.name + "]");
        transform.GetComponent<Collider2D>().enabled = false;
        transform.GetComponent<Rigidbody2D>().gravityScale = 0;
        transform.GetComponent<Rigidbody2D>().Sleep();
        transform.GetComponent<Renderer>().enabled = false;
        Invoke("Born", 1f);
        Manager_HUD.Instance.EnemyKills++;
        Manager_HUD.Instance.MedalKill.Play("Medal_Enter");
    }

    public void Born()
    {
        Vector3 lastPosition = Controller_Player.Instance.GetMahdiarPosition();
        // The respawn point is offset from the player: a player at (10, 0) gives (39, 2).
        lastPosition.y += 2;
        lastPosition.x += 29;
        transform.position = lastPosition;

        transform.GetComponent<Collider2D>().enabled = true;
        transform.GetComponent<Rigidbody2D>().WakeUp();
        transform.GetComponent<Rigidbody2D>().gravityScale = 5;
        transform.GetComponent<Renderer>().enabled = true;


        Health = 100;
        Dead = false;

        // Each respawn adds 0.2 to RunSpeed, but only while it is slower than the player, so the
        // gap closes over time.
        if (Controller_Player.Instance.RunSpeed > GetComponent<Controller_Move>().RunSpeed)
        {
            GetComponent<Controller_Move>().RunSpeed += 0.2f;
        }
        GetComponent<Controller_Gun>().AllowFire = true;
    }

    public void StartBurnEffect()
    {
        transform.GetComponent<Renderer>().enabled = false;

        Invoke("DisableBornEffect", 2);
    }

    void BornEffect()
    {
        transform.GetComponent<Renderer>().enabled = !transform.GetComponent<Renderer>().enabled;
    }

    public void Kill20()
    {
        // Five calls take Health from 100 to 0, which triggers Kill.
        Health -= 20;
        HealthCheck();
    }

    void DisableBornEffect()
    {
        transform.GetComponent<Renderer>().enabled = true;
        canKillMe = true;
    }
}
