/*
 * Target zone for the dragged Kood. It deactivates itself in Start and is switched on by the Kood
 * drag script. Each frame until AddKoodToGame runs, it sets inDragGameObjectIsInCorrectPlace from
 * an axis-aligned bounds overlap. It has no tinting of its own; the dragged object shows the
 * result.
 */
using UnityEngine;

public class MiniGamePlantingKoodScript : MonoBehaviour
{
    public static MiniGamePlantingKoodScript instance;
    public Collider2D inDragGameObjectCollider2D;

    [HideInInspector]
    public bool inDragGameObjectIsInCorrectPlace;

    [HideInInspector]
    public bool koodIsInGame;

    private Collider2D collider2DComponent;
    private SpriteRenderer spriteRendererComponent;

    private void Awake()
    {
        // Set in Awake so the drag script can reach it after Start deactivates the object.
        instance = this;
        collider2DComponent = GetComponent<Collider2D>();
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!koodIsInGame)
        {
            CheckAndVerifyInDragGameObject();
        }
    }

    public void AddKoodToGame()
    {
        koodIsInGame = true;
    }

    private void CheckAndVerifyInDragGameObject()
    {
        if (collider2DComponent.bounds.Intersects(inDragGameObjectCollider2D.bounds))
        {
            inDragGameObjectIsInCorrectPlace = true;
        }
        else
        {
            inDragGameObjectIsInCorrectPlace = false;
        }
    }
}
