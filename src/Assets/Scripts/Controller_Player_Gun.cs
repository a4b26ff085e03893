/*
 * Charges a shot meter shown as an image fill. After three seconds it fills a little every 0.01
 * seconds while gameplay runs, and at full the shot becomes available and the icon turns opaque.
 * ActiveBoost spends the charge through Fire, which empties the meter, restarts charging and
 * spawns the projectile at the fire point's position and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller_Player_Gun : MonoBehaviour
{
    public Image BoostImage;

    public bool BoostAviable;

    [Range(0.0001f, 0.01f)]
    public float BoostCharjeRate = 0.01f;
    [Range(0.0001f, 0.01f)]
    public float BoostDecharjeRate = 0.02f;

    private Color _tempColor;

    public GameObject Projectile;
    public Transform ProjectileFirePosition;


    // Use this for initialization
    void Start()
    {
        _tempColor = BoostImage.color;

        InvokeRepeating("BoostCharje", 3, 0.01f);
    }


    public void ActiveBoost()
    {
        if (!BoostAviable) return;

        Debug.Log("Boost Started");
        BoostAviable = false;

        CancelInvoke("BoostCharje"); 
        
        Fire();
    }

    /// <summary>
    /// Fire doesn't check BoostAviable, so a direct call fires whatever the charge.
    /// </summary>
    public void Fire()
    {
        Use();

        Instantiate(Projectile, ProjectileFirePosition.position, ProjectileFirePosition.rotation);
    }

    private void Use()
    {
        // Emptying the fill and rescheduling the charge keeps the meter cycle going after every
        // shot.
        BoostImage.fillAmount = 0;

        InvokeRepeating("BoostCharje", 3, 0.01f);
    }

    private void BoostCharje()
    {
        if (!Manager_Gameplay.Instance.Playing) return;

        BoostImage.fillAmount += BoostCharjeRate;

        _tempColor.a = 0.5f;

        if (BoostImage.fillAmount >= 1)
        {
            BoostAviable = true;

            CancelInvoke("BoostCharje");

            _tempColor.a = 1;
        }

        BoostImage.color = _tempColor;
    }
}
