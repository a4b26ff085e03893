using UnityEngine;

public class scrStartCall : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
         // Fills the gem labels of the newly loaded scene. scrGameManager must already have woken.
         scrGameManager._Instance.SetGem();
    }

}
