/*
 * Drives a boost meter shown as an image fill. After a three-second delay the meter charges a
 * little every 0.01 seconds while gameplay runs, and at full it marks the boost available and
 * starts a pulse animation. ActiveBoost swaps charging for draining and tells the player to boost.
 * When the fill reaches zero, the player's boost ends and charging restarts after another three
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller_Boost : MonoBehaviour
{
    public Image BoostImage;
    public AnimScaleUpDown AnimScaleUpDown;

    public bool BoostAviable;

    [Range(0.0001f, 0.002f)]
    public float BoostCharjeRate = 0.01f;
    [Range(0.0001f, 0.002f)]
    public float BoostDecharjeRate = 0.02f;

    
    private Color _tempColor;

	// Use this for initialization
	void Start ()
	{
	    _tempColor = BoostImage.color;

        InvokeRepeating("BoostCharje", 3, 0.01f);
	}
	
	
    public void ActiveBoost()
    {
        if(!BoostAviable)return; 

        Debug.Log("Boost Started");
        BoostAviable = false;

        // Charging stops before draining starts, so the two repeating calls never run at the same
        // time.
        CancelInvoke("BoostCharje");
        
        InvokeRepeating("BoostUse", 0, 0.01f);

        AnimScaleUpDown.CancelScaleChange();

        // This flips the player's form and speed, and the matching DeactiveBoost is sent from
        // BoostUse once the fill empties.
        Controller_Player.Instance.ActiveBoost();
    }

    private void BoostUse()
    {
        BoostImage.fillAmount -= BoostDecharjeRate; 

        // Each call removes BoostDecharjeRate, so the default 0.02 empties a full bar in 50 calls.
        if (BoostImage.fillAmount <= 0)
        {
            BoostImage.fillAmount = 0;

            CancelInvoke("BoostUse");
            InvokeRepeating("BoostCharje", 3, 0.01f); 

            Controller_Player.Instance.DeactiveBoost();
        }
    }

    private void BoostCharje()
    {
        // While gameplay is stopped the repeating call keeps running but adds nothing.
        if(!Manager_Gameplay.Instance.Playing)return;

        BoostImage.fillAmount += BoostCharjeRate;
        // The icon stays half transparent while charging and turns opaque only once the fill is
        // full.
        _tempColor.a = 0.5f;

        if (BoostImage.fillAmount >= 1)
        {
            _tempColor.a = 1;

            BoostAviable = true;

            CancelInvoke("BoostCharje");

            AnimScaleUpDown.StartScaleChange();
        }

        BoostImage.color = _tempColor;
    }
}
