/*
 * Copies its parent's SpriteRenderer colour every frame, so this sprite fades in and out together
 * with the plant sprite it sits on.
 */
using UnityEngine;

public class MiniGamePlantingGojeScript : MonoBehaviour
{
    private SpriteRenderer plantSpriteRenderer;
    private SpriteRenderer spriteRendererComponent;
    private void Start()
    {
        spriteRendererComponent = GetComponent<SpriteRenderer>();
        plantSpriteRenderer = transform.parent.gameObject.GetComponent<SpriteRenderer>();
    }


    void Update()
    {
        spriteRendererComponent.color = plantSpriteRenderer.color;
    }
}
