/*
 * Target zone for the dragged Goldan. It deactivates itself in Start and is switched on by the
 * drag script. Until AddGoldanToGame runs, Update compares its bounds with the dragged object's
 * bounds each frame. It tints itself semi-transparent green on overlap and semi-transparent white
 * otherwise, and publishes the result in inDragGameObjectIsInCorrectPlace.
 */
using UnityEngine;

public class MiniGamePlantingGoldanScript : MonoBehaviour
{
    public static MiniGamePlantingGoldanScript instance;
    public Collider2D inDragGameObjectColider2D;

    [HideInInspector]
    public bool inDragGameObjectIsInCorrectPlace;

    [HideInInspector]
    public bool goldanIsInGame;

    [HideInInspector]
    public Collider2D collider2DComponent;
    private SpriteRenderer spriteRendererComponent;

    private void Awake()
    {
        // instance is set in Awake because Start deactivates the object; Start runs only once, so
        // later activations leave it active.
        instance = this;

        collider2DComponent = GetComponent<Collider2D>();
        spriteRendererComponent = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!goldanIsInGame)
        {
            CheckAndVerifyInDragGameObject();
        }
    }

    /// <summary>
    /// Stops the placement check and shows the sprite fully opaque white.
    /// </summary>
    public void AddGoldanToGame()
    {
        goldanIsInGame = true;
        spriteRendererComponent.color = Color.white;
    }

    private void CheckAndVerifyInDragGameObject()
    {
        // Bounds.Intersects compares axis-aligned boxes, not the colliders' exact shapes.
        if (collider2DComponent.bounds.Intersects(inDragGameObjectColider2D.bounds))
        {
            inDragGameObjectIsInCorrectPlace = true;
            spriteRendererComponent.color = new Color(0, 1, 0, 0.53f);
        }
        else
        {
            inDragGameObjectIsInCorrectPlace = false;
            spriteRendererComponent.color = new Color(1, 1, 1, 0.53f);
        }
    }
}
