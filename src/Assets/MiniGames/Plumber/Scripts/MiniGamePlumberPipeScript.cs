/*
 * Models one rotatable pipe tile in the plumber grid. The tile type picks a set of open sides, and
 * rotateNumber turns that set in quarter steps and sets the matching transform rotation. A click
 * reports the tile's grid coordinates to the ground singleton and plays a squash animation.
 * SetTileType ends by calling FixOpenGates, so after changing rotateNumber it must be called again
 * for the gate flags and rotation to follow. OnMoved plays the tile's sound when an AudioSource is
 * attached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniGamePlumberPipeScript : MonoBehaviour
{
    /// <summary>
    /// Types 1 to 4 are handled; any other value leaves the gate flags as they were and sets no
    /// rotation.
    /// </summary>
    public int tileType;
    public bool hasOpenGateInUp;
    public bool hasOpenGateInRight;
    public bool hasOpenGateInDown;
    public bool hasOpenGateInLeft;
    Vector3 localScale;

    /// <summary>
    /// Counts clockwise quarter turns, and only its remainder modulo 4 matters, so 5 acts like 1.
    /// </summary>
    public int rotateNumber;

    /// <summary>
    /// These grid coordinates are passed back to the ground script on click.
    /// </summary>
    public int x;
    public int y;

    AudioSource audioSourceComponent;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector scale is kept as the rest size the click animation returns to.
        localScale = transform.localScale;
        // Applying the inspector type here makes the gates and rotation match rotateNumber from
        // the start.
        SetTileType(tileType);
        audioSourceComponent = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void OnMouseDown()
    {
        MiniGamePlumberGroundScript.instance.TileWantMove(x, y);
        StartCoroutine(ChangeScale());
    }

    public void OnMoved()
    {
        // The AudioSource is optional; without one the move is silent.
        if (audioSourceComponent != null)
            audioSourceComponent.Play();
    }

    public void SetTileType(int tileType)
    {
        this.tileType = tileType;
        // These are the unrotated open sides, which FixOpenGates then overwrites for the current
        // rotation.
        switch (tileType)
        {
            case 1:
                hasOpenGateInUp = true;
                hasOpenGateInRight = false;
                hasOpenGateInDown = true;
                hasOpenGateInLeft = false;
                break;
            case 2:
                hasOpenGateInUp = false;
                hasOpenGateInRight = true;
                hasOpenGateInDown = true;
                hasOpenGateInLeft = false;
                break;
            case 3:
                hasOpenGateInUp = true;
                hasOpenGateInRight = true;
                hasOpenGateInDown = true;
                hasOpenGateInLeft = false;
                break;
            case 4:
                hasOpenGateInUp = true;
                hasOpenGateInRight = true;
                hasOpenGateInDown = true;
                hasOpenGateInLeft = true;
                break;
        }
        FixOpenGates();
    }

    void FixOpenGates()
    {
        // A negative rotateNumber gives a negative remainder here, which matches no case and
        // leaves the unrotated flags and the existing rotation in place.
        int number = rotateNumber % 4;
        switch (tileType)
        {
            case 1:
                switch (number)
                {
                    case 0:
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = false;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = false;
                        break;
                    case 1:
                        // A -90 degree z turn is clockwise, so up becomes right and down becomes
                        // left, and the vertical straight pipe lies horizontal.
                        transform.rotation = Quaternion.Euler(0, 0, -90);
                        hasOpenGateInUp = false;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = false;
                        hasOpenGateInLeft = true;
                        break;
                    case 2:
                        transform.rotation = Quaternion.Euler(0, 0, -180);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = false;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = false;
                        break;
                    case 3:
                        transform.rotation = Quaternion.Euler(0, 0, -270);
                        hasOpenGateInUp = false;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = false;
                        hasOpenGateInLeft = true;
                        break;
                }
                break;
            case 2:
                switch (number)
                {
                    case 0:
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        hasOpenGateInUp = false;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = false;
                        break;
                    case 1:
                        // For type 2 at one turn, the right-and-down corner rotates clockwise to
                        // down-and-left.
                        transform.rotation = Quaternion.Euler(0, 0, -90);
                        hasOpenGateInUp = false;
                        hasOpenGateInRight = false;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = true;
                        break;
                    case 2:
                        transform.rotation = Quaternion.Euler(0, 0, -180);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = false;
                        hasOpenGateInDown = false;
                        hasOpenGateInLeft = true;
                        break;
                    case 3:
                        transform.rotation = Quaternion.Euler(0, 0, -270);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = false;
                        hasOpenGateInLeft = false;
                        break;
                }
                break;
            case 3:
                switch (number)
                {
                    case 0:
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = false;
                        break;
                    case 1:
                        transform.rotation = Quaternion.Euler(0, 0, -90);
                        hasOpenGateInUp = false;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = true;
                        break;
                    case 2:
                        transform.rotation = Quaternion.Euler(0, 0, -180);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = false;
                        hasOpenGateInDown = true;
                        hasOpenGateInLeft = true;
                        break;
                    case 3:
                        // At three turns the closed left side has moved round to down, leaving up,
                        // right and left open.
                        transform.rotation = Quaternion.Euler(0, 0, -270);
                        hasOpenGateInUp = true;
                        hasOpenGateInRight = true;
                        hasOpenGateInDown = false;
                        hasOpenGateInLeft = true;
                        break;
                }
                break;
            case 4:
                // The cross is open on every side, so no rotation is applied.
                hasOpenGateInUp = true;
                hasOpenGateInRight = true;
                hasOpenGateInDown = true;
                hasOpenGateInLeft = true;
                break;
        }
    }

    /// <summary>
    /// Plays a squash and stretch in three eased phases: narrower and taller, then full width but
    /// still taller, then back to the rest scale.
    /// </summary>
    IEnumerator ChangeScale()
    {
        // Each axis keeps its current sign but takes the stored rest magnitude, so a mirrored tile
        // stays mirrored and a click mid-animation still targets the rest size rather than a
        // squashed one.
        localScale = new Vector3(transform.localScale.x / Mathf.Abs(transform.localScale.x) * Mathf.Abs(localScale.x),
            transform.localScale.y / Mathf.Abs(transform.localScale.y) * Mathf.Abs(localScale.y),
            transform.localScale.z / Mathf.Abs(transform.localScale.z) * Mathf.Abs(localScale.z));
        transform.localScale = localScale;
        while (Vector3.Distance(transform.localScale, localScale + new Vector3(-0.11f, 0.11f, 0)) > 0.005f)
        {
            yield return new WaitForEndOfFrame();
            // Lerp clamps its factor at 1, so at 40 fps or slower each step snaps to the target;
            // at 60 fps it closes about two thirds of the gap per frame.
            transform.localScale = Vector3.Lerp(transform.localScale, localScale + new Vector3(-0.11f, 0.11f, 0),
            40 * Time.deltaTime);
        }
        while (Vector3.Distance(transform.localScale, localScale + new Vector3(0, 0.11f, 0)) > 0.005f)
        {
            yield return new WaitForEndOfFrame();
            transform.localScale = Vector3.Lerp(transform.localScale, localScale + new Vector3(0, 0.11f, 0),
            40 * Time.deltaTime);
        }
        while (Vector3.Distance(transform.localScale, localScale) > 0.005f)
        {
            yield return new WaitForEndOfFrame();
            transform.localScale = Vector3.Lerp(transform.localScale, localScale,
            40 * Time.deltaTime);
        }
        // The loops stop within 0.005 of their target, so the exact rest scale is set at the end.
        transform.localScale = localScale;
    }
}
