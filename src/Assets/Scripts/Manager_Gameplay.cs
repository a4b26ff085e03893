/*
 * Holds the global Playing flag that other scripts check before acting. Each frame it recomputes
 * the player's x minus the enemy's x, which is positive while the player is ahead. Awake can reset
 * time scale to 1 so a pause from the lose screen, which persists across scene loads, doesn't
 * carry over.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager_Gameplay : MonoBehaviour
{
    public static Manager_Gameplay Instance;

    public bool ResetTimescaleOnStart = true;
    public bool ShowTutorialOnStart;
    
    public bool Playing;
    
    public float DistanceBetweenPlayerAndEnemy = 0;
    public Transform MahdiarTransform;
    public Transform EnemyTransform;


    void Awake()
    {
        Instance = this;

        if (ResetTimescaleOnStart)
        {
            Time.timeScale = 1;
        }
    }

    public void Game_Play()
    {
        Playing = true;
    }

    void Update()
    {

        DistanceBetweenPlayerAndEnemy = (MahdiarTransform.position.x - EnemyTransform.position.x);
    }

}
