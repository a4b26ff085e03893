/*
 * Holds the score and game-over UI: UpdateIngamScore writes the score to a text field, GameOver
 * shows the page, and instance is set in Start.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Text ingameScore;

    public GameObject gameoverPage;

    public static UIManager instance;

    void Start()
    {
        instance = this;

    }

    public void UpdateIngamScore(int score)
    {
        ingameScore.text = score.ToString();
    }

    public void GameoverTimer(bool show)
    {
    }

    public void GameOver()
    {
        gameoverPage.SetActive(true);
    }
}
