using UnityEngine;

/// <summary>
/// A lamp the player clicks. Its LampType decides which manager call the click makes.
/// </summary>
public class MiniGameLampsLampScript : MonoBehaviour 
{
	public enum LampType
	{
		normal,
		burned,
		speedUp,
		speedDown,
		cracked,
	};

	#region Private Variables
	private AudioSource audioSourceComponent;
	private SpriteRenderer spriteRendererComponent;
	private bool worked = false;
	private bool exited = false;
	#endregion

	#region Public Variables
	public int wireIndex;
	public LampType lampType;
	#endregion

	// Use this for initialization
	void Start () 
	{
		audioSourceComponent = GetComponent<AudioSource>();
		spriteRendererComponent = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// if this lamp is exited from screen
		if (lampType == LampType.burned && !exited)
		{
			// A burned lamp that passes x = -4.7 unclicked costs health once. The exited flag
			// stops this repeating on later frames.
			if (transform.position.x < -4.7f)
			{
				exited = true;
				MiniGameLampsManagerScript.instance.ReduceHealth(false);
			}
		}
	}

	void OnMouseDown()
	{
		// worked makes a lamp act at most once, even if the click lands again before Destroy takes
		// effect.
		if (!worked && !MiniGameLampsManagerScript.instance.gameOvered)
		{
			worked = true;

			// if this lamp not work and player click that
			if (lampType == LampType.normal)
				MiniGameLampsManagerScript.instance.ReduceHealth(false);

			if (audioSourceComponent != null)
				 AudioSource.PlayClipAtPoint(audioSourceComponent.clip, Vector3.zero);

			if (lampType == LampType.burned) // if this lamp collecter
				MiniGameLampsManagerScript.instance.AddScore();
			else if (lampType == LampType.speedUp) // if this lamp fast the items
				MiniGameLampsManagerScript.instance.SpeedUp(wireIndex);
			else if (lampType == LampType.speedDown) // if this lamp slow the items
				MiniGameLampsManagerScript.instance.SpeedDown(wireIndex);
			else if (lampType == LampType.cracked) // if this lamp lower health
				MiniGameLampsManagerScript.instance.ReduceHealth(true);

			// Hides the sprite at once, since Destroy removes the object only at the end of the
			// frame.
			spriteRendererComponent.color = new Color(0, 0, 0, 0);
			Destroy(this.gameObject);
		}
	}
}
