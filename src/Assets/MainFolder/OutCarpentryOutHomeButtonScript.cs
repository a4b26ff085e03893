/*
 * Target for leaving the carpentry. It stays disabled and invisible until
 * GameStateScript.isTalkedWithCarpenter is set, and when reached it plays its AudioSource, waits
 * 3.5 seconds and loads OutHome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutCarpentryOutHomeButtonScript : TargetButtonScript {

    AudioSource audioSourceComponent;

    protected override void OnStart()
    {
        base.OnStart();

        audioSourceComponent = GetComponent<AudioSource>();

        if (!GameStateScript.isTalkedWithCarpenter)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void Reached()
    {
        base.Reached();

        StartCoroutine(GoToOutHomeIEnumerator());
    }

    IEnumerator GoToOutHomeIEnumerator()
    {
        audioSourceComponent.Play();

        // The wait lets the clip play before the scene switch; the base class's reached flag keeps
        // this coroutine from starting twice.
        yield return new WaitForSeconds(3.5f);

        SceneManagerScript.instance.LoadScene("OutHome");
    }
}
