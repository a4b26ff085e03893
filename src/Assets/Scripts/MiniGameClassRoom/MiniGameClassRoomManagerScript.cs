/*
 * Ends the classroom sorting mini-game. Each frame it checks whether every sort item reports
 * sorted. Once they all do, it marks the puzzle solved in GameStateScript, plays the win sound and
 * loads the ClassRoom scene 2.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameClassRoomManagerScript : MonoBehaviour {
    public MiniGameClassRoomSortWantItemScript[] sortWantItems;

    public AudioSource winAudioSource;

    bool isInSolveProcess = false;

    void Start() {
        // Lets mouse queries hit trigger colliders, which the sort items' OnMouseDown clicks rely
        // on.
        Physics2D.queriesHitTriggers = true;
    }

    void Update() {
        bool allSorted = true;
        for (int i = 0; i < sortWantItems.Length; i++)
        {
            if (!sortWantItems[i].isSorted)
            {
                allSorted = false;
                break;
            }
        }
        if (allSorted)
        {
            GameStateScript.isMiniGameClassRoomSolved = true;
            // isInSolveProcess is set on the coroutine's first line, which runs at once, so later
            // frames do not start the coroutine again.
            if (!isInSolveProcess) {
                StartCoroutine(SolveIEnumerator());
            }
        }
    }

    IEnumerator SolveIEnumerator () {
        isInSolveProcess = true;
        winAudioSource.Play();
        yield return new WaitForSeconds(2.5f);
        SceneManagerScript.instance.LoadScene("ClassRoom");
    }
}
