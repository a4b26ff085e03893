/*
 * Path to the carpentry. The trigger is removed unless the plumber game is solved and the
 * carpenter has not yet been met; reaching it loads the OutCarpentryCinematic scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeToOutCarpentryButtonScript : TargetButtonScript {

    protected override void OnStart()
    {
        base.OnStart();

        if (!GameStateScript.isMiniGamePlumberSolved || GameStateScript.isTalkedWithCarpenter)
        {
            Destroy(triggerCollider2D.gameObject);
        }
        
    }

    protected override void Reached()
    {
        base.Reached();

        SceneManagerScript.instance.LoadScene("OutCarpentryCinematic");
    }
}
