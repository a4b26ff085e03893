/*
 * A clickable item that reacts only to its first click. It plays its sound, fades its own sprite
 * out and then fades sortedSpriteRenderer in. It sets isSorted only when both fades are done, and
 * the classroom manager polls that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameClassRoomSortWantItemScript : MonoBehaviour {
    public SpriteRenderer sortedSpriteRenderer;
    SpriteRenderer spriteRendererComponent;
    Collider2D collider2DComponent;
    [HideInInspector]
    public bool isSorted = false;
    AudioSource audioSourceComponent;
    bool isClicked = false;

    [Range(0f, 1f)]
    public float convertSpeedRate = 0.05f;

    void Awake () {
        spriteRendererComponent = GetComponent<SpriteRenderer>();
        collider2DComponent = GetComponent<Collider2D>();
    }

    void Start() {
        audioSourceComponent = GetComponent<AudioSource>();
    }

    void OnMouseDown () {
        StartCoroutine(ConvertToSorted());
    }

    IEnumerator ConvertToSorted () {
        if (!isClicked)
        {
            isClicked = true;
            // Disabling the collider stops further OnMouseDown calls, and isClicked makes any
            // repeat call do nothing.
            collider2DComponent.enabled = false;

            if (audioSourceComponent != null) {
                audioSourceComponent.Play();
            }

            while (spriteRendererComponent.color.a > 0f)
            {
                spriteRendererComponent.color = new Color(spriteRendererComponent.color.r, spriteRendererComponent.color.g,
                    spriteRendererComponent.color.b, spriteRendererComponent.color.a - convertSpeedRate);
                yield return new WaitForFixedUpdate();
            }

            if (sortedSpriteRenderer != null)
            {
                while (sortedSpriteRenderer.color.a < 1f)
                {
                    sortedSpriteRenderer.color = new Color(sortedSpriteRenderer.color.r, sortedSpriteRenderer.color.g,
                        sortedSpriteRenderer.color.b, sortedSpriteRenderer.color.a + convertSpeedRate);
                    yield return new WaitForFixedUpdate();
                }
            }

            // Set only after both fades, so the manager does not count the item as sorted
            // mid-animation.
            isSorted = true;
        }
        yield return new WaitForEndOfFrame();
    }
}
