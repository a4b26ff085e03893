/*
 * A falling egg that checks each frame whether its collider bounds overlap the basket and the
 * ground. A catch applies the egg type's effect (add an egg, empty the basket, or start the slow
 * or fast mode), hides the egg and destroys it after 2 seconds. A ground hit shows the broken
 * sprite, stops the egg and reports it to the manager. The egg starts falling 0.5 seconds after it
 * is created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameEggCollectEggScript : MonoBehaviour {

    [HideInInspector]
    public float moveSpeed;
    public int type = 1;/* 1: nice eggg, 2: bad egg, 3: reset, 4: go less speed, 5: go more speed */

    public BoxCollider2D boxCollider2DComponent;
    public Sprite breakedSprite;
    public SpriteRenderer spriteRendererComponent;
    public AudioClip hitToGroundAudioClip;

    bool hitToBasket;
    bool hitToGround;
    bool isBreaked = false;
    bool isCatched = false;

    bool canStartMove = false;
    AudioSource audioSourceComponent;

	void Start () {
        audioSourceComponent = GetComponent<AudioSource>();
        StartCoroutine(WaitForStartIEnumerator());
	}

    void Update () {
        hitToBasket = MiniGameEggCollectBasketScript.instance.polygonCollider2DComponent.bounds.Intersects(boxCollider2DComponent.bounds);
        hitToGround = MiniGameEggCollectGroundScript.instance.collider2DComponent.bounds.Intersects(boxCollider2DComponent.bounds);
        // The basket is checked first but counts only if the egg is not also touching the ground;
        // isBreaked and isCatched make each egg resolve once.
        if (hitToBasket && !hitToGround && !isBreaked && !isCatched) {
            isCatched = true;
            if (audioSourceComponent.clip != null)
            {
                audioSourceComponent.Play();
            }

            if (type < 3)
            {
                MiniGameEggCollectBasketScript.instance.AddEgg();
            }
            else if (type == 3)
            {
                MiniGameEggCollectBasketScript.instance.DeleteAllEggs();
            }
            else if (type == 4) {
                MiniGameEggCollectEggSpawnerScript.instance.GoLessSpeed();
            }
            else if (type == 5){
                MiniGameEggCollectEggSpawnerScript.instance.GoMoreSpeed();
            }

            // The egg is hidden rather than destroyed at once, so its sound can finish playing.
            spriteRendererComponent.color = new Color(0, 0, 0, 0);
            Destroy(gameObject, 2f);
        }
        else if (hitToGround && !isBreaked && !isCatched) {
            isBreaked = true;

            if (audioSourceComponent != null)
            {
                audioSourceComponent.clip = hitToGroundAudioClip;
                audioSourceComponent.Play();
            }
            spriteRendererComponent.sprite = breakedSprite;
            moveSpeed = 0;

            // The manager decides from the egg's type whether this costs health.
            MiniGameEggCollectManagerScript.instance.EggHitedToGround(this);

            Destroy(gameObject, 2f);
        }

        if (canStartMove) {
            // moveSpeed is in world units per second, downward.
            transform.position += new Vector3(0, -moveSpeed * Time.deltaTime);
        }
	}

    IEnumerator WaitForStartIEnumerator () {
        yield return new WaitForSeconds(0.5f);
        canStartMove = true;
    }
}
