using UnityEngine;
using UnityEngine.SceneManagement;

public class OutCarpentryCinematicHamkelasiScript : MonoBehaviour {

    public Animator hamkelasiAnimator;

	// Use this for initialization
	void Start () {
        hamkelasiAnimator.SetTrigger("Walk");
	}
	
	// Update is called once per frame
	void Update () {
		// Moves right at 2 units per second and removes itself once x reaches 1.5.
		if(transform.position.x >= 1.5f)
        {
            Destroy(this.gameObject);
        }
        transform.position += new Vector3(2.0f * Time.deltaTime,0);
	}
}
