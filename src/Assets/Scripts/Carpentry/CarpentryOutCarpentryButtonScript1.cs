/*
 * Loads the OutCarpentry scene when the target button is reached.
 */
using UnityEngine;

public class CarpentryOutCarpentryButtonScript1 : TargetButtonScript 
{
	protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("OutCarpentry");
    }
}
