/*
 * Makes one hidden item clickable. The first click reports its index to the manager and plays a
 * fade-and-grow animation, and until then the item jitters briefly every 30 to 39 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiddenObjectItemScript : MonoBehaviour
{
    private bool isPickedUp;
    private SpriteRenderer spriteRendererComponent;
    public string itemName;
    [HideInInspector]
    public int index;
    private AudioSource audioSourceComponent;

    // Use this for initialization
    void Start()
    {
        spriteRendererComponent = GetComponent<SpriteRenderer>();
        audioSourceComponent = GetComponent<AudioSource>();
        StartCoroutine(ShakeIEnumerator());
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {
        // isPickedUp makes each item count once and also ends the shake loop.
        if (!isPickedUp)
        {
            isPickedUp = true;
            StartCoroutine(PickUpingIEnumerator());
            HiddenObjectGameManagerScript.instance.PickedUp(index);
        }
    }


    IEnumerator ShakeIEnumerator()
    {
        while (!isPickedUp)
        {

            // Random.Range with ints excludes the max, so waits are 30 to 39 whole seconds. The
            // check after the wait skips the shake if the item was picked meanwhile.
            yield return new WaitForSeconds(Random.Range(30, 40));
            if (!isPickedUp)
            {
                Vector3 firstPosition = transform.position;
                for (int i = 0; i < 50; i++)
                {
                    transform.position = firstPosition + new Vector3(Random.Range(-0.02f, 0.02f), Random.Range(-0.02f, 0.02f));
                    yield return new WaitForSeconds(0.01f);
                }
                // Restores the start point so the jitter leaves no drift.
                transform.position = firstPosition;
            }

        }
    }


    IEnumerator PickUpingIEnumerator()
    {
        if (audioSourceComponent != null)
        {
            audioSourceComponent.Play();
        }

        if (SceneManagerScript.instance.GetSceneName() == "MiniGameToolsBoardHiddenObject")
        {
            // Color addition does not clamp, so alpha drops below 0 and ends the loop. From an
            // alpha of 1 at 0.03 per step this takes 34 steps, growing the scale by about 0.51.
            while (spriteRendererComponent.color.a >= 0)
            {
                yield return new WaitForSeconds(0.01f);
                spriteRendererComponent.color += new Color(0, 0, 0, -0.03f);
                transform.localScale += new Vector3(0.015f, 0.015f);
            }
        }
        else
        {
            while (spriteRendererComponent.color.a >= 0)
            {
                yield return new WaitForSeconds(0.01f);
                spriteRendererComponent.color += new Color(0, 0, 0, -0.025f);
                transform.localScale += new Vector3(0.018f, 0.018f);
            }
        }

    }
}
