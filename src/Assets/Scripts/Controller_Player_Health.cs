/*
 * Holds the player's health and keeps the HUD bar in step with it. At zero health it stops
 * gameplay and plays the lose animation. ShowKillUI then freezes the body and replaces the HUD
 * with the lose panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller_Player_Health : MonoBehaviour{
    public static Controller_Player_Health Instance;

    public bool Dead;

    public Color HealthDownColor;


    [Range(0,100)]
    public int Health = 100;


    void Awake()
    {
        Instance = this;
    }

    public void HealthCheck()
    {
        Manager_HUD.Instance.Healthbar_Update(Health);
        
        if (Health <= 0)
        {
            Kill();
        }
    }

    public void Kill()
    {
        Manager_Gameplay.Instance.Playing = false;
        GetComponent<Animator>().Play("Mahdiar_Lose");
    }

    public void ShowKillUI()
    {
        // Turning off the collider and gravity and putting the body to sleep keeps it from being
        // pushed or falling after the loss.
        transform.GetComponent<Collider2D>().enabled = false;
        transform.GetComponent<Rigidbody2D>().gravityScale = 0;
        transform.GetComponent<Rigidbody2D>().Sleep();
        
        Manager_HUD.Instance.Panel_HUD_Hide();
        Manager_HUD.Instance.Panel_Lose_Show();
    }

    public void Kill35()
    {
        // Three hits take 100 to -5, so the third triggers Kill, and the bar shows an empty fill
        // because Image clamps fillAmount to 0 to 1.
        Health -= 35;
        HealthCheck();
    }
}
