/*
 * Destroys its GameObject unless the store hidden-object mini game is solved and the electric one
 * is not.
 */
using UnityEngine;

public class SchoolHamkelasiAndTeacherBeforMiniGameElectricScript : MonoBehaviour
{
    private void Start()
    {
        if(!GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved || GameStateScript.isMiniGameElectricSolved)
        {
            Destroy(gameObject);
        }
    }
}
