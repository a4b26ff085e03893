/*
 * Runs a sliding-pipe puzzle on a square grid whose levels come from a JSON text asset, with one
 * pipe instance per cell. A move swaps a tile with an adjacent tile of type 5. Search then floods
 * water from an inlet outside the grid through matching open gates and starts WinIEnumerator once
 * per level if the cell beside the outlet is wet and open toward it. Update rebuilds cell
 * positions every frame and snaps each pipe onto its cell, so moving a pipe only means swapping
 * array entries. After a menu-opened win a result panel appears; otherwise the next level loads
 * until maxLevelInGame is passed.
 */
using SimpleJSON;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class MiniGamePlumberGroundScript : MonoBehaviour
{
    public AudioSource winAudioSource;

    /// <summary>
    /// World width of one cell; together with size it sets where every cell center and gizmo line
    /// falls.
    /// </summary>
    public float tileSize = 1;
    /// <summary>
    /// Cells per side; overwritten from the level JSON in LoadPlumberLevel.
    /// </summary>
    public int size = 4;

    public TextAsset plumberLevelsJsonText;

    /// <summary>
    /// Cell centers indexed [column, row], rebuilt every frame by FixPreferredTilePositions, with
    /// row 0 at the top.
    /// </summary>
    public Vector3[,] tilePositions;

    /// <summary>
    /// Live grid of pipes indexed [x, y]; each pipe's own x and y fields are kept equal to its
    /// indexes.
    /// </summary>
    public MiniGamePlumberPipeScript[,] miniGamePlumberPipeScripts;

    /// <summary>
    /// Prefab table indexed by tile type from the JSON; entry 0 fills every cell the level does not
    /// list.
    /// </summary>
    public MiniGamePlumberPipeScript[] prefabMiniGamePlumberPipeScripts;

    public GameObject borederGameObject;

    public SpriteRenderer shortWheatSpriteRenderer, longWheatSpriteRenderer;

    public static MiniGamePlumberGroundScript instance;

    public GameObject successResultPanelGameObject;

    public BlurOptimized blureOptimized;

    public Text successTimeText;

    public Button successRestartButton, successHomeButton, successNextLevelButton;

    public GameObject gameOverPanelGameObject;

    public Button gameOverHomeButton, gameOverRestartButton;

    public int maxLevel;

    public int maxLevelInGame;

    /// <summary>
    /// Starts at 0 unless isInMiniGameFromOutOfGame is set, in which case the level chosen in the
    /// menu is used; it advances on each win when that flag is clear.
    /// </summary>
    private int curLevel = 0;

    /// <summary>
    /// Seconds since the scene started or the last restart, counted in scaled time, so it stops
    /// while the result panel freezes time.
    /// </summary>
    private float curSolveTime;

    /// <summary>
    /// Inlet and outlet sit just outside the grid: a coordinate below 0 or past the last index
    /// marks the side, and Search looks one cell inward from it.
    /// </summary>
    private int startX;
    private int startY;
    private int endX;
    private int endY;

    /// <summary>
    /// Index of the loaded level, used to unlock the next one after a menu-opened win.
    /// </summary>
    private int levelIndex = 0;

    public GameObject leftInputLineGameObject, topInputLineGameObject, rightExportLineGameObject, bottomExportLineGameObject;

    public AudioSource endAudioSource;

    /// <summary>
    /// Cells reached by water in the latest Search; reallocated on each call.
    /// </summary>
    private bool[,] hasWater;

    /// <summary>
    /// Keeps the win coroutine from starting twice; cleared whenever a level loads.
    /// </summary>
    private bool isInWin;

    void Start()
    {
        instance = this;

        if (GameStateScript.isInMiniGameFromOutOfGame)
        {
            curLevel = GameStateScript.levelMiniGamePlumberWantLoadFromMenu;
        }

        LoadPlumberLevel(curLevel);

        // When not opened from the menu, the game over panel loses its home button, so the restart
        // button is moved to the panel's horizontal center.
        if (!GameStateScript.isInMiniGameFromOutOfGame)
        {
            gameOverHomeButton.gameObject.SetActive(false);
            gameOverRestartButton.transform.localPosition = new Vector3(0, gameOverRestartButton.transform.localPosition.y, gameOverRestartButton.transform.localPosition.z);
        }

        // Every panel button first sets Time.timeScale back to 1, because a menu-opened win
        // freezes time.
        successHomeButton.onClick.AddListener(() =>
        {
            Time.timeScale = 1;
            SceneManagerScript.instance.LoadScene("FirstMenu");
        });

        // Restart hides the panel and blur, zeroes the timer and rebuilds the same level, which
        // also clears isInWin.
        successRestartButton.onClick.AddListener(() =>
        {
            Time.timeScale = 1;
            blureOptimized.enabled = false;
            successResultPanelGameObject.SetActive(false);

            curSolveTime = 0;

            LoadPlumberLevel(curLevel);
        });

        successNextLevelButton.onClick.AddListener(() =>
        {
            Time.timeScale = 1;
            SceneManagerScript.instance.LoadScene("MiniGamesLevelsMenu");
        });
    }

    void Update()
    {
        // Positions must be rebuilt before tiles are placed, because FixTilePositions reads
        // tilePositions.
        FixPreferredTilePositions();
        FixTilePositions();

        curSolveTime += Time.deltaTime;
    }

    void OnDrawGizmos()
    {
        DrawGroundOnGizmos();
    }

    public void Search()
    {
        // A fresh all-false map sized to the current grid, so water from an earlier layout never
        // carries over.
        hasWater = new bool[miniGamePlumberPipeScripts.GetLength(0), miniGamePlumberPipeScripts.GetLength(1)];

        int moveXFromStart = 0;
        int moveYFromStart = 0;

        // Example: startX = -1 and startY = 2 look at cell [0, 2]; only if that pipe opens to the
        // left does the flood start there, with moveXFromStart = 1.
        if (startX < 0)
        {
            if (miniGamePlumberPipeScripts[startX + 1, startY].hasOpenGateInLeft)
            {
                moveXFromStart = 1;
            }
        }
        else if (startX > (hasWater.GetLength(0) - 1))
        {
            if (miniGamePlumberPipeScripts[startX - 1, startY].hasOpenGateInRight)
            {
                moveXFromStart = -1;
            }
        }

        if (startY < 0)
        {
            if (miniGamePlumberPipeScripts[startX, startY + 1].hasOpenGateInUp)
            {
                moveYFromStart = 1;
            }
        }
        else if (startY > (hasWater.GetLength(1) - 1))
        {
            if (miniGamePlumberPipeScripts[startX, startY - 1].hasOpenGateInDown)
            {
                moveYFromStart = -1;
            }
        }

        // Both offsets set means the inlet is diagonal to the grid and no flood runs; both zero
        // means the first pipe does not face the inlet, so no cell gets water and the outlet
        // cannot be reached.
        if (moveXFromStart != 0 && moveYFromStart != 0)
        {
            print("Json May Be Have An Error In Start X and Start Y");
        }
        else if ((moveXFromStart == 0) ^ (moveYFromStart == 0))
        {
            SearchForSendWaterToAround(startX + moveXFromStart, startY + moveYFromStart);
        }

        // The outlet check mirrors the inlet: the cell just inside the outlet must hold water and
        // open toward it.
        bool isEndReached = false;

        if (endX < 0)
        {
            if (hasWater[endX + 1, endY] && miniGamePlumberPipeScripts[endX + 1, endY].hasOpenGateInLeft)
            {
                isEndReached = true;
            }
        }
        else if (endX > (miniGamePlumberPipeScripts.GetLength(0) - 1))
        {
            if (hasWater[endX - 1, endY] && miniGamePlumberPipeScripts[endX - 1, endY].hasOpenGateInRight)
            {
                isEndReached = true;
            }
        }

        if (endY < 0)
        {
            if (hasWater[endX, endY + 1] && miniGamePlumberPipeScripts[endX, endY + 1].hasOpenGateInUp)
            {
                isEndReached = true;
            }
        }
        else if (endY > (miniGamePlumberPipeScripts.GetLength(1) - 1))
        {
            if (hasWater[endX, endY - 1] && miniGamePlumberPipeScripts[endX, endY - 1].hasOpenGateInDown)
            {
                isEndReached = true;
            }
        }

        // isInWin keeps further moves during the win animation from restarting it.
        if (isEndReached && !isInWin)
        {
            isInWin = true;

            StartCoroutine(WinIEnumerator());
        }
    }

    IEnumerator WinIEnumerator()
    {
        // Reset to 1 so the fade and the timed waits run at normal speed.
        Time.timeScale = 1;

        winAudioSource.Play();
        endAudioSource.Play();

        // On the last level of the in-game run, endAudioSource is started a second time, which
        // restarts its clip.
        if (!GameStateScript.isInMiniGameFromOutOfGame && (curLevel + 1) > maxLevelInGame)
        {
            endAudioSource.Play();
        }

        // Each step fades the short wheat out by 0.007 and the long wheat in by 0.01, so the loop
        // takes about 143 steps (1 / 0.007), and the long wheat is fully shown after 100. Each
        // wait lasts at least one frame, so at low frame rates the fade runs longer than 143 ×
        // 0.006 seconds.
        while (shortWheatSpriteRenderer.color.a > 0)
        {
            shortWheatSpriteRenderer.color += new Color(0, 0, 0, -0.007f);
            longWheatSpriteRenderer.color += new Color(0, 0, 0, 0.01f);

            yield return new WaitForSeconds(0.006f);
        }

        yield return new WaitForSeconds(0.5f);

        // Adds at most one more half second; it does not wait for the clip to end.
        if (endAudioSource.isPlaying)
        {
            yield return new WaitForSeconds(0.5f);
        }

        if (GameStateScript.isInMiniGameFromOutOfGame)
        {
            blureOptimized.enabled = true;
            successResultPanelGameObject.SetActive(true);

            // Only winning the highest unlocked level raises the unlock and grants 200 gems;
            // replaying an older level gives neither.
            if (levelIndex + 1 > GameStateScript.maxLevelOpenedInMiniGamePlumber)
            {
                GameStateScript.maxLevelOpenedInMiniGamePlumber = levelIndex + 1;
                scrGameManager._Instance.AddGem(200);
            }

            // Shows a fixed label followed by whole seconds; the cast drops the fraction, so 12.9
            // seconds shows as 12.
            successTimeText.text = "ﻪﯿﻧﺎﺛ " + ((int)curSolveTime);
            // Freezing time stops Update's timer and any timed waits until a panel button sets the
            // scale back to 1.
            Time.timeScale = 0;
        }
        else
        {
            // When not opened from the menu, levels 0 to maxLevelInGame play in sequence; passing
            // the last marks the puzzle solved in GameStateScript and leaves the scene.
            curLevel++;

            if (curLevel <= maxLevelInGame)
            {
                LoadPlumberLevel(curLevel);
            }
            else
            {
                GameStateScript.isMiniGamePlumberSolved = true;

                SceneManagerScript.instance.LoadScene("OutHome");
            }
        }
    }

    /// <summary>
    /// Depth-first flood from (x, y). The cell is marked before its neighbours are visited, so
    /// loops of pipes end instead of recursing forever. Water passes only when both touching gates
    /// are open, and y - 1 is the cell above because rows grow downward.
    /// </summary>
    void SearchForSendWaterToAround(int x, int y)
    {
        if (hasWater[x, y])
        {
            return;
        }

        hasWater[x, y] = true;

        if (miniGamePlumberPipeScripts[x, y].hasOpenGateInUp)
        {
            if (y > 0 && miniGamePlumberPipeScripts[x, y - 1].hasOpenGateInDown)
            {
                SearchForSendWaterToAround(x, y - 1);
            }
        }

        if (miniGamePlumberPipeScripts[x, y].hasOpenGateInRight)
        {
            if (x < (miniGamePlumberPipeScripts.GetLength(0) - 1) && miniGamePlumberPipeScripts[x + 1, y].hasOpenGateInLeft)
            {
                SearchForSendWaterToAround(x + 1, y);
            }
        }

        if (miniGamePlumberPipeScripts[x, y].hasOpenGateInDown)
        {
            if (y < (miniGamePlumberPipeScripts.GetLength(1) - 1) && miniGamePlumberPipeScripts[x, y + 1].hasOpenGateInUp)
            {
                SearchForSendWaterToAround(x, y + 1);
            }
        }

        if (miniGamePlumberPipeScripts[x, y].hasOpenGateInLeft)
        {
            if (x > 0 && miniGamePlumberPipeScripts[x - 1, y].hasOpenGateInRight)
            {
                SearchForSendWaterToAround(x - 1, y);
            }
        }
    }

    /// <summary>
    /// Tiles of type 6 never move. Otherwise the tile at (x, y) trades places with the first type 5
    /// neighbour found, checked up, right, down, then left; with none, nothing moves, but Search
    /// still runs.
    /// </summary>
    public void TileWantMove(int x, int y)
    {
        bool isDone = false;

        if (miniGamePlumberPipeScripts[x, y].tileType == 6)
        {
            return;
        }

        if (y > 0 && !isDone && miniGamePlumberPipeScripts[x, y - 1].tileType == 5)
        {
            // After the swap both pipes get their new grid coordinates, and OnMoved is called on
            // the type 5 tile now at (x, y); the next Update snaps both onto their cells.
            MiniGamePlumberPipeScript tmp = miniGamePlumberPipeScripts[x, y - 1];

            miniGamePlumberPipeScripts[x, y - 1] = miniGamePlumberPipeScripts[x, y];
            miniGamePlumberPipeScripts[x, y] = tmp;

            miniGamePlumberPipeScripts[x, y - 1].x = x;
            miniGamePlumberPipeScripts[x, y - 1].y = y - 1;

            miniGamePlumberPipeScripts[x, y].x = x;
            miniGamePlumberPipeScripts[x, y].y = y;

            isDone = true;

            tmp.OnMoved();
        }

        // These bounds use size, which matches the array dimensions after each load.
        if (x < (size - 1) && !isDone && miniGamePlumberPipeScripts[x + 1, y].tileType == 5)
        {
            MiniGamePlumberPipeScript tmp = miniGamePlumberPipeScripts[x + 1, y];

            miniGamePlumberPipeScripts[x + 1, y] = miniGamePlumberPipeScripts[x, y];
            miniGamePlumberPipeScripts[x, y] = tmp;

            miniGamePlumberPipeScripts[x + 1, y].x = x + 1;
            miniGamePlumberPipeScripts[x + 1, y].y = y;

            miniGamePlumberPipeScripts[x, y].x = x;
            miniGamePlumberPipeScripts[x, y].y = y;

            isDone = true;

            tmp.OnMoved();
        }

        if (y < (size - 1) && !isDone && miniGamePlumberPipeScripts[x, y + 1].tileType == 5)
        {
            MiniGamePlumberPipeScript tmp = miniGamePlumberPipeScripts[x, y + 1];

            miniGamePlumberPipeScripts[x, y + 1] = miniGamePlumberPipeScripts[x, y];
            miniGamePlumberPipeScripts[x, y] = tmp;

            miniGamePlumberPipeScripts[x, y + 1].x = x;
            miniGamePlumberPipeScripts[x, y + 1].y = y + 1;

            miniGamePlumberPipeScripts[x, y].x = x;
            miniGamePlumberPipeScripts[x, y].y = y;

            isDone = true;

            tmp.OnMoved();
        }

        if (x > 0 && !isDone && miniGamePlumberPipeScripts[x - 1, y].tileType == 5)
        {
            MiniGamePlumberPipeScript tmp = miniGamePlumberPipeScripts[x - 1, y];

            miniGamePlumberPipeScripts[x - 1, y] = miniGamePlumberPipeScripts[x, y];
            miniGamePlumberPipeScripts[x, y] = tmp;

            miniGamePlumberPipeScripts[x - 1, y].x = x - 1;
            miniGamePlumberPipeScripts[x - 1, y].y = y;

            miniGamePlumberPipeScripts[x, y].x = x;
            miniGamePlumberPipeScripts[x, y].y = y;

            isDone = true;

            tmp.OnMoved();
        }

        Search();
    }

    /// <summary>
    /// Rebuilds the grid for one level from the JSON asset, which is parsed again on every call.
    /// </summary>
    void LoadPlumberLevel(int levelIndex)
    {
        this.levelIndex = levelIndex;

        // Loading a level also unlocks it, so the highest opened level is never below the one
        // being played.
        if (levelIndex > GameStateScript.maxLevelOpenedInMiniGamePlumber)
        {
            GameStateScript.maxLevelOpenedInMiniGamePlumber = levelIndex;
        }

        isInWin = false;

        // Restores the short wheat to fully visible and hides the long wheat, so the next win can
        // fade them again.
        shortWheatSpriteRenderer.color = new Color(1, 1, 1, 1);
        longWheatSpriteRenderer.color = new Color(1, 1, 1, 0);

        JSONNode plumberJsonObject = JSON.Parse(plumberLevelsJsonText.text);

        size = plumberJsonObject["plumberLevels"][levelIndex]["size"].AsInt;

        startX = plumberJsonObject["plumberLevels"][levelIndex]["startX"].AsInt;
        startY = plumberJsonObject["plumberLevels"][levelIndex]["startY"].AsInt;
        endX = plumberJsonObject["plumberLevels"][levelIndex]["endX"].AsInt;
        endY = plumberJsonObject["plumberLevels"][levelIndex]["endY"].AsInt;

        TileContent[] tiles = new TileContent[plumberJsonObject["plumberLevels"][levelIndex]["tiles"].Count];

        for (int i = 0; i < plumberJsonObject["plumberLevels"][levelIndex]["tiles"].Count; i++)
        {
            tiles[i] = new TileContent(plumberJsonObject["plumberLevels"][levelIndex]["tiles"][i]["type"].AsInt, plumberJsonObject["plumberLevels"][levelIndex]["tiles"][i]["x"].AsInt, plumberJsonObject["plumberLevels"][levelIndex]["tiles"][i]["y"].AsInt, plumberJsonObject["plumberLevels"][levelIndex]["tiles"][i]["rotateState"].AsInt);
        }

        // Old pipes are destroyed before the new array replaces them; on the first load the array
        // is null and this step is skipped.
        if (miniGamePlumberPipeScripts != null && miniGamePlumberPipeScripts.Length > 0)
        {
            for (int i = 0; i < miniGamePlumberPipeScripts.GetLength(0); i++)
            {
                for (int j = 0; j < miniGamePlumberPipeScripts.GetLength(1); j++)
                {
                    Destroy(miniGamePlumberPipeScripts[i, j].gameObject);
                }
            }
        }

        miniGamePlumberPipeScripts = new MiniGamePlumberPipeScript[size, size];

        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                bool foundOnTiles = false;

                // Each cell scans every listed tile; when several entries share a cell, the last
                // one ends up in the grid.
                for (int k = 0; k < tiles.Length; k++)
                {
                    if (i == tiles[k].x && j == tiles[k].y)
                    {
                        miniGamePlumberPipeScripts[i, j] = Instantiate(prefabMiniGamePlumberPipeScripts[tiles[k].type]);
                        miniGamePlumberPipeScripts[i, j].rotateNumber = tiles[k].rotateState;

                        foundOnTiles = true;
                    }
                }

                if (!foundOnTiles)
                {
                    miniGamePlumberPipeScripts[i, j] = Instantiate(prefabMiniGamePlumberPipeScripts[0]);
                }

                miniGamePlumberPipeScripts[i, j].x = i;
                miniGamePlumberPipeScripts[i, j].y = j;
            }
        }

        // Scales the border with the grid: size 4 gives 0.75 and size 6 gives 1.125.
        borederGameObject.transform.localScale = new Vector3(0.1875f * size, 0.1875f * size, 1);
    }

    /// <summary>
    /// Cell centers are laid out around this object's position. Example with tileSize 1, size 4 and
    /// the object at the origin: column 0 sits at x = 0.5 - 2 = -1.5 and column 3 at 1.5, while row
    /// 0 sits at y = -0.5 + 2 = 1.5 and row 3 at -1.5.
    /// </summary>
    void FixPreferredTilePositions()
    {
        tilePositions = null;
        tilePositions = new Vector3[size, size];

        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                float x = transform.position.x + ((tileSize * i) + (tileSize / 2f));
                x -= (tileSize / 2f) * size;

                float y = transform.position.y - ((tileSize * j) + (tileSize / 2f));
                y += (tileSize / 2f) * size;

                tilePositions[i, j] = new Vector3(x, y, transform.position.z);
            }
        }

        // The inlet line is lined up with the edge pipe in the inlet's row or column, using pipe
        // positions as they stand before FixTilePositions runs this frame; only one of the two
        // inlet lines stays active.
        if (startX < 0)
        {
            leftInputLineGameObject.transform.position = new Vector3(leftInputLineGameObject.transform.position.x, miniGamePlumberPipeScripts[0, startY].gameObject.transform.position.y, leftInputLineGameObject.transform.position.z);

            if (!leftInputLineGameObject.activeSelf)
            {
                leftInputLineGameObject.SetActive(true);
            }

            if (topInputLineGameObject.activeSelf)
            {
                topInputLineGameObject.SetActive(false);
            }
        }
        else if (startY < 0)
        {
            topInputLineGameObject.transform.position = new Vector3(miniGamePlumberPipeScripts[startX, 0].gameObject.transform.position.x, topInputLineGameObject.transform.position.y, topInputLineGameObject.transform.position.z);

            if (leftInputLineGameObject.activeSelf)
            {
                leftInputLineGameObject.SetActive(false);
            }

            if (!topInputLineGameObject.activeSelf)
            {
                topInputLineGameObject.SetActive(true);
            }
        }

        // The outlet line is handled the same way on the right or bottom edge.
        if (endX >= size)
        {
            rightExportLineGameObject.transform.position = new Vector3(rightExportLineGameObject.transform.position.x, miniGamePlumberPipeScripts[0, endY].gameObject.transform.position.y, rightExportLineGameObject.transform.position.z);

            if (!rightExportLineGameObject.activeSelf)
            {
                rightExportLineGameObject.SetActive(true);
            }

            if (bottomExportLineGameObject.activeSelf)
            {
                bottomExportLineGameObject.SetActive(false);
            }
        }
        else if (endY >= size)
        {
            bottomExportLineGameObject.transform.position = new Vector3(miniGamePlumberPipeScripts[endX, 0].gameObject.transform.position.x, bottomExportLineGameObject.transform.position.y, bottomExportLineGameObject.transform.position.z);

            if (rightExportLineGameObject.activeSelf)
            {
                rightExportLineGameObject.SetActive(false);
            }

            if (!bottomExportLineGameObject.activeSelf)
            {
                bottomExportLineGameObject.SetActive(true);
            }
        }
    }

    void FixTilePositions()
    {
        // Grid pipes are only created by LoadPlumberLevel; until then there is nothing to place.
        if (miniGamePlumberPipeScripts == null)
        {
            return;
        }

        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                miniGamePlumberPipeScripts[i, j].transform.position = tilePositions[i, j];
            }
        }
    }

    /// <summary>
    /// Editor aid that draws size + 1 horizontal and size + 1 vertical lines outlining every cell,
    /// centered on this object, and then marks the cell centers.
    /// </summary>
    void DrawGroundOnGizmos()
    {
        Gizmos.color = Color.blue;
        for (int i = 0; i < size + 1; i++)
        {
            float startX = transform.position.x, endX = transform.position.x + tileSize * size;
            float startY = transform.position.y + tileSize * i, endY = transform.position.y + tileSize * i;

            startX -= tileSize * size / 2;
            endX -= tileSize * size / 2;

            startY -= tileSize * size / 2;
            endY -= tileSize * size / 2;

            Gizmos.DrawLine(
                new Vector3(startX, startY),
                new Vector3(endX, endY)
                );

            float startX2 = transform.position.x + tileSize * i, endX2 = transform.position.x + tileSize * i;
            float startY2 = transform.position.y, endY2 = transform.position.y + size * tileSize;

            startX2 -= tileSize * size / 2;
            endX2 -= tileSize * size / 2;

            startY2 -= tileSize * size / 2;
            endY2 -= tileSize * size / 2;

            Gizmos.DrawLine(
                new Vector3(startX2, startY2),
                new Vector3(endX2, endY2)
                );
        }

        FixTilePositionsGizmos();
    }

    /// <summary>
    /// Recomputes the same centers as FixPreferredTilePositions so cells show in the editor outside
    /// play mode; green marks cell (0, 0), gray marks (1, 1) and red marks every other cell.
    /// </summary>
    void FixTilePositionsGizmos()
    {
        tilePositions = null;
        tilePositions = new Vector3[size, size];

        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                float x = transform.position.x + ((tileSize * i) + (tileSize / 2f));
                x -= (tileSize / 2f) * size;

                float y = transform.position.y - ((tileSize * j) + (tileSize / 2f));
                y += (tileSize / 2f) * size;

                tilePositions[i, j] = new Vector3(x, y, transform.position.z);

                if (i == 0 && j == 0)
                {
                    Gizmos.color = Color.green;
                }
                else if (i == 1 && j == 1)
                {
                    Gizmos.color = Color.gray;
                }
                else
                {
                    Gizmos.color = Color.red;
                }

                Gizmos.DrawSphere(tilePositions[i, j], 0.3f);
            }
        }
    }
}

/// <summary>
/// Plain holder for one JSON tile entry: prefab index, grid cell and starting rotation.
/// </summary>
public class TileContent
{
    public int type;
    public int x;
    public int y;
    public int rotateState;

    public TileContent(int type, int x, int y, int rotateState)
    {
        this.type = type;
        this.x = x;
        this.y = y;
        this.rotateState = rotateState;
    }
}
