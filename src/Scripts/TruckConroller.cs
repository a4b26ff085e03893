/*
 * Moves a truck segment along local z at GameManager's TruckSpeed. It asks TrunkManager for a new
 * segment once it passes endPos, and it removes itself past deadPoint. Cut turns the segment into
 * a falling, spinning piece that is destroyed below minZ.
 */
using UnityEngine;
using System;

public class TruckConroller : MonoBehaviour {

    public float speed { get { return GameManager.instance.TruckSpeed; } }

    public float dropSpeed;
    public float dropRotateSpeed;
    public Transform endPoint;
    public AudioClip dropSound;
    [Header("Debug")]
    public float minZ;
    public GameObject[] cutPoints;
    public bool iAmTheFirst;
    public bool createdNewTruck;

    public void Cut () {
		// Disabling the component stops Update's forward motion, and the fall then repeats through
		// a self-Invoke.
		enabled = false;
		if (!IsInvoking("Cut")) {
			Invoke("Cut", Time.deltaTime);
		}
		transform.parent = null;
		transform.position -= Vector3.up * dropSpeed * Time.deltaTime;
		transform.Rotate(0, 0, dropRotateSpeed);
		if (transform.position.y <= minZ) {
			Destroy(gameObject);
		}
	}

	public void DeactiveMainCutpoint() {
		GetComponentInChildren<Cutpoint>().gameObject.SetActive(false);
	}

	public void ActiveFirstCutedPoint () {
		cutPoints[0].SetActive(true);
	}

	public void ActiveLastCutedPoint() {
		GetComponent<AudioSource>().PlayOneShot(dropSound);
		cutPoints[1].SetActive(true);
	}

	void Update () {
		transform.localPosition += Vector3.forward * speed * Time.deltaTime;
		if (transform.localPosition.z > TrunkManager.instance.endPos.localPosition.z && !createdNewTruck) {
			TrunkManager.instance.CreateTruck();
			createdNewTruck = true;
		}
		if (transform.localPosition.z > TrunkManager.instance.deadPoint.localPosition.z) {
			// Moves an attached saw back under TrunkManager so it isn't destroyed with the
			// segment; the empty catch covers segments without a saw.
			try {
				GetComponentInChildren<Saw>().transform.parent = TrunkManager.instance.transform;

			}
			catch (Exception) {

			}
			TrunkManager.instance.RemoveFromPool(gameObject);
			Destroy(gameObject);
		}
	}
}
