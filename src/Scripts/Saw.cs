/*
 * Moves a saw down through a truck while held and back up on release, each as a per-frame
 * self-Invoke chain on unscaled time. Entering a Cutpoint trigger attaches the saw and records the
 * point's type. Reaching sawingPos calls Cut, which hands the trucks to TrunkManager, restarts
 * GameManager's countdown and applies the score or speed change. Touching a truck body outside a
 * cutpoint, or any iron point, breaks the saw, shakes the camera and calls game over when the
 * shake ends.
 */
using UnityEngine;

public class Saw : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 sawingPos;
	public AnimationCurve sawingCurve;
	public float moveDownSpeed;
	public float moveTime;
	public GameObject sawHealthy;
	public GameObject sawBroken;
	public Animator sawAnimator;
	public AudioClip sawingSound;
	public AudioClip speedySound;
	public AudioClip slowSound;
	public AudioClip ironSound;
	[Header("Debug")]
	public float moveTimer;
	public Transform cutpoint;
	public Transform truck;
	public Vector3 lastPos;
	public Collider collider;
	Transform tr;
	Animator animator;
	AudioSource audio;
	bool pause;
	float pauseTimer;

	PointType lastCuttedType;

    void Start () {
		animator = sawAnimator;
		tr = transform;
		lastCuttedType = PointType.none;
		audio = GetComponent<AudioSource>();
	}

	/// <summary>
	/// Start is called again to refresh the cached references before they are used.
	/// </summary>
	public void Reset() {
		Start();
		CancelInvoke();
		animator.Rebind();
		tr.parent = TrunkManager.instance.transform;
		tr.localPosition = startPos;
		truck = null;
		cutpoint = null;
		collider.enabled = true;

		sawHealthy.SetActive(true);
		sawBroken.SetActive(false);
	}

	public void OnSawing () {
		if (!TrunkManager.allowStartGame) return;
		GameManager.instance.StopGameTimer();
		CancelInvoke();
		moveTimer = 0;
		pauseTimer = 0;
		animator.SetBool("sawing", true);
		collider.enabled = true;
		Sawing();
	}

	public void Sawing () {
		// A set truck means a cut has already happened, so the descent holds until a release or
		// trigger exit clears it.
		if (truck) return;
		if (!IsInvoking("Sawing")) {
			Invoke("Sawing", Time.unscaledDeltaTime);
		}

		if (cutpoint) {
			// At a cutpoint the descent pauses for sawPauseTime unscaled seconds with the collider
			// off, then continues.
			if (pauseTimer < GameManager.instance.sawPauseTime) {
				pauseTimer += Time.unscaledDeltaTime;
				pause = true;
				collider.enabled = false;
			}
			else {
				pause = false;

			}
		}


		if (!pause && moveTimer < moveTime) {
			moveTimer += Time.unscaledDeltaTime;
		}

		// remapTime runs from 0 to 1: with moveTime 0.5, 0.25 seconds elapsed gives 0.5.
		float remapTime = moveTimer / moveTime;
		if (!pause) tr.localPosition = Vector3.Lerp(startPos, sawingPos, sawingCurve.Evaluate(remapTime));

		if ((tr.localPosition - sawingPos).magnitude < 0.01f) {
			Cut();
			animator.SetBool("sawing", false);
			CancelInvoke();
		}
	}

	public void OnStopSawing() {
		if (GameManager.instance.isGamePaused)
			return;
		if (!TrunkManager.allowStartGame) return;
		CancelInvoke();
		GameManager.instance.StartGameTimer();
		pause = false;
		truck = null;
		cutpoint = null;
		moveTimer = 0;
		animator.SetBool("sawing", false);
		animator.Rebind();
		tr.parent = TrunkManager.instance.transform;
		// The return starts from wherever the saw was released, so a partial descent rises from
		// that point.
		lastPos = tr.localPosition;
		collider.enabled = false;
		ResetSaw();

	}

	public void ResetSaw() {
		if (!IsInvoking("ResetSaw")) {
			Invoke("ResetSaw", Time.unscaledDeltaTime);
		}

		if (moveTimer < moveTime) {
			moveTimer += Time.unscaledDeltaTime;
		}

		float remapTime = moveTimer / moveTime;
		tr.localPosition = Vector3.Lerp(lastPos, startPos, sawingCurve.Evaluate(remapTime));

		if (Vector3.Distance(tr.position, startPos) < 0.01f) {
			// moveTimer is cleared so the next curve starts from 0.
			moveTimer = 0;
			CancelInvoke();
		}
	}

	public void Cut() {
		// The parent is the cutpoint set in OnTriggerEnter, and that cutpoint's parent is the
		// truck. The saw moves to the next truck before the cut trucks are dropped.
		if (tr.parent.GetComponent<Cutpoint>()) {
			audio.Stop();

			Cutpoint point = tr.parent.GetComponent<Cutpoint>();

			truck = tr.parent.parent;
			tr.parent = TrunkManager.instance.GetNextTruck(truck.gameObject).transform;
			TrunkManager.instance.Cut(point);
			GameManager.instance.StartGameTimer();

			// Uses the type recorded on entry. Speedy multiplies TruckSpeed by 1.2 and slow by
			// 0.8, so 2 becomes 2.4 or 1.6.
			switch(lastCuttedType) {
				case PointType.normal: 
					GameManager.instance.IncreaseScore(lastCuttedType);
					break;
				case PointType.speedy:
					GameManager.instance.IncreaseScore(lastCuttedType);
					GameManager.instance.ModifyTrucksSpeed(GameManager.instance.TruckSpeed * 1.2f);
					break;
				case PointType.slow:
					GameManager.instance.IncreaseScore(lastCuttedType);
					GameManager.instance.ModifyTrucksSpeed(GameManager.instance.TruckSpeed * 0.8f);
					break;
				case PointType.iron: 
					Reset();
					break;
			}
		}
	}

	void OnTriggerEnter(Collider col) {
		// Touching a truck's own collider while not inside a cutpoint breaks the saw.
		if (!cutpoint && col.GetComponent<TruckConroller>()) {
			collider.enabled = false;
			GameManager.instance.GamePause();
			sawHealthy.SetActive(false);
			sawBroken.SetActive(true);
			Camera.main.GetComponent<CameraShock>().Shock(
				delegate {
					GameManager.instance.GameOver();
		});
			CancelInvoke();
			audio.PlayOneShot(ironSound);
			return;
		}
		if (col.GetComponent<Cutpoint>()) {
			switch (col.GetComponent<Cutpoint>().type) {
				case PointType.normal: break;
				case PointType.speedy: audio.PlayOneShot(speedySound); break;
				case PointType.slow: audio.PlayOneShot(slowSound); break;
				case PointType.iron: GameManager.instance.GamePause();
					audio.PlayOneShot(ironSound);
					sawHealthy.SetActive(false);
					sawBroken.SetActive(true);
					Camera.main.GetComponent<CameraShock>().Shock(
						delegate
						{
							GameManager.instance.GameOver();
						});
					return;
			}
			
			cutpoint = col.transform;
			tr.parent = col.transform;

			audio.PlayOneShot(sawingSound);

			// Stored apart from cutpoint, which OnTriggerExit clears.
			lastCuttedType = col.GetComponent<Cutpoint>().type;
		}
	}

	void OnTriggerExit(Collider col) {
		// Any trigger exit clears both, which lets Sawing move again after a cut.
		truck = null;
		cutpoint = null;
	}
}
