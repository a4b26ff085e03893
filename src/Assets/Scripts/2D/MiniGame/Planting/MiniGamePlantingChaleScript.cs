/*
 * Drives one planting spot through a fixed sequence of states using contact with three dragged
 * tools. It needs two seconds of Bil contact to go from 0 to 1, which reveals its sprite. It moves
 * from 1 to 2 at once on Bazr contact, then needs two more seconds of Bil for 2 to 3, and four
 * two-second Abpash contacts for 3 to 7, each of which cross-fades the plant sprites one stage
 * further. It reports tool use back to the Bil and Bazr scripts, and sets complated when it
 * reaches state 7.
 */
using System.Collections;
using UnityEngine;

public class MiniGamePlantingChaleScript : MonoBehaviour
{
    public Collider2D bilCollider2D;
    public Collider2D abpashCollider2D;
    public Collider2D bazrCollider2D;
    public GameObject bazrDarChaleGameObject;
    public GameObject khakDarChaleGameObject;

    public SpriteRenderer plantState1SpriteRenderer;
    public SpriteRenderer plantState2SpriteRenderer;
    public SpriteRenderer plantState3SpriteRenderer;
    public SpriteRenderer plantState4SpriteRenderer;

    [HideInInspector]
    public bool complated = false;
    [HideInInspector]
    public Collider2D collider2DComponent;
    [HideInInspector]
    public int curState = 0;

    private SpriteRenderer spriteRendererComponent;
    /// <summary>
    /// curTime is shared by all timed states and reset on each advance. It is not reset when
    /// contact breaks, so short touches add up toward the two seconds.
    /// </summary>
    private float curTime = 0;
    private float bilTime = 2;
    private float abPashTime = 2;

    private void Awake()
    {
        collider2DComponent = GetComponent<Collider2D>();
        spriteRendererComponent = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        // The spot's own sprite stays invisible (alpha 0) until the first Bil stage finishes.
        spriteRendererComponent.color = new Color(1, 1, 1, 0);
    }

    private void Update()
    {
        if (curState == 0)
        {
            if (collider2DComponent.IsTouching(bilCollider2D))
            {
                // The comparison runs before the increment, so the state advances on the first
                // touching frame after curTime has reached 2; at 60 frames per second that is
                // about 121 frames.
                if (curTime >= bilTime)
                {
                    curState++;
                    curTime = 0;
                    spriteRendererComponent.color = Color.white;
                    MiniGamePlantingBilInDragScript.instance.UsedComplateInState(0);
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
        else if (curState == 1)
        {
            // The Bazr stage has no timer; a single frame of contact is enough.
            if (collider2DComponent.IsTouching(bazrCollider2D))
            {
                curState++;
                bazrDarChaleGameObject.SetActive(true);
                MiniGamePlantingBazrScript.instance.UsedComplate();
            }
        }
        else if (curState == 2)
        {
            if (collider2DComponent.IsTouching(bilCollider2D))
            {
                if (curTime >= bilTime)
                {
                    curState++;
                    curTime = 0;
                    khakDarChaleGameObject.SetActive(true);
                    MiniGamePlantingBilInDragScript.instance.UsedComplateInState(1);
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
        else if (curState == 3)
        {
            if (collider2DComponent.IsTouching(abpashCollider2D))
            {
                if (curTime >= abPashTime)
                {
                    curState++;
                    curTime = 0;
                    // With null as the sprite to fade out, only the first plant sprite fades in.
                    FadeOutAndIn(null, plantState1SpriteRenderer);
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
        else if (curState == 4)
        {
            if (collider2DComponent.IsTouching(abpashCollider2D))
            {
                if (curTime >= abPashTime)
                {
                    curState++;
                    curTime = 0;
                    FadeOutAndIn(plantState1SpriteRenderer, plantState2SpriteRenderer);
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
        else if (curState == 5)
        {
            if (collider2DComponent.IsTouching(abpashCollider2D))
            {
                if (curTime >= abPashTime)
                {
                    curState++;
                    curTime = 0;
                    FadeOutAndIn(plantState2SpriteRenderer, plantState3SpriteRenderer);
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
        else if (curState == 6)
        {
            if (collider2DComponent.IsTouching(abpashCollider2D))
            {
                if (curTime >= abPashTime)
                {
                    curState++;
                    curTime = 0;
                    FadeOutAndIn(plantState3SpriteRenderer, plantState4SpriteRenderer);
                    complated = true;
                }
                else
                {
                    curTime += Time.deltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Both fades run as parallel coroutines on this object.
    /// </summary>
    void FadeOutAndIn(SpriteRenderer fadeOutSpriteRenderer, SpriteRenderer fadeInSpriteRenderer)
    {
        StartCoroutine(FadeInIEnumerator(fadeInSpriteRenderer));
        StartCoroutine(FadeOutIEnumerator(fadeOutSpriteRenderer));
    }

    IEnumerator FadeOutIEnumerator(SpriteRenderer fadeOutSpriteRenderer)
    {
        if (fadeOutSpriteRenderer != null)
        {
            // Each step changes alpha by 0.02 and then waits 0.01 s. A wait resumes at most once
            // per frame, so a full fade takes 50 steps and at least 50 frames.
            while (fadeOutSpriteRenderer.color.a > 0)
            {
                fadeOutSpriteRenderer.color -= new Color(0, 0, 0, 0.02f);
                yield return new WaitForSeconds(0.01f);
            }
            // Snaps alpha to exactly 0, since repeated float subtraction can end slightly below
            // it; this also sets the colour channels back to white.
            fadeOutSpriteRenderer.color = new Color(1, 1, 1, 0);
        }
    }
    IEnumerator FadeInIEnumerator(SpriteRenderer fadeInSpriteRenderer)
    {
        if (fadeInSpriteRenderer != null)
        {
            while (fadeInSpriteRenderer.color.a < 1)
            {
                fadeInSpriteRenderer.color += new Color(0, 0, 0, 0.02f);
                yield return new WaitForSeconds(0.01f);
            }
            fadeInSpriteRenderer.color = new Color(1, 1, 1, 1);
        }
    }

}
