#define debug

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class MiniGameElectricGroundScript : MonoBehaviour
{

	public static MiniGameElectricGroundScript instance;
	public AudioSource winAudioSource;

    public float tileSize = 1f;
	public Vector3[,] tilePositions;
	public int size = 4;
	public MiniGameElectricTileScript[,] miniGameElectricTileScripts;
	public MiniGameElectricTileScript[] prefabMiniGameElectricTileScripts;
	public TextAsset electricLevelsJsonText;

	public GameObject backgroundOffGameObject;
	public GameObject backgroundOnGameObject;

	public GameObject successResultPanelGameObject;
	public BlurOptimized blureOptimized;
	public Text successTimeText;
	public Button successRestartButton;
	public Button successHomeButton;
	public Button successNextLevelButton;

	public GameObject gameOverPanelGameObject;
	public Button gameOverHomeButton;
	public Button gameOverRestartButton;


	public int maxLevelInGame;

	private int curLevel;
	public int maxLevel = 1;

	private float curSolveTime;
	private bool isInWinProcess;
	private bool isInLoadLevelWithFadeScreen;
	private int levelIndex;
	// Use this for initialization
	void Start ()
	{
		instance = this;

		if (GameStateScript.isInMiniGameFromOutOfGame)
			curLevel = GameStateScript.levelMiniGameElectricWantLoadFromMenu;

        LoadElectricLevel(curLevel);

        Physics2D.queriesHitTriggers = true;

		if (GameStateScript.isInMiniGameFromOutOfGame == false) {
			gameOverHomeButton.gameObject.SetActive (false);
			gameOverRestartButton.transform.localPosition = new Vector3 (0, gameOverRestartButton.transform.localPosition.y, gameOverRestartButton.transform.localPosition.z);
		}

		successHomeButton.onClick.AddListener (delegate {
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene ("FirstMenu");
		});

		successRestartButton.onClick.AddListener (delegate {
			Time.timeScale = 1;
			blureOptimized.enabled = false;
			successResultPanelGameObject.SetActive (false);
			curSolveTime = 0;
			LoadElectricLevel (curLevel);
		});

		successNextLevelButton.onClick.AddListener (delegate {
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");
		});


		gameOverHomeButton.onClick.AddListener (delegate {
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");
		});

		gameOverRestartButton.onClick.AddListener (delegate {
			Time.timeScale = 1;
			blureOptimized.enabled = false;
			gameOverPanelGameObject.SetActive (false);
			curSolveTime = 0;
			LoadElectricLevel (curLevel);
		});

	}

	// Update is called once per frame
	void Update ()
	{

        #if debug
		if (Input.GetKeyDown (KeyCode.W)) {
			Time.timeScale = 1;
			blureOptimized.enabled = false;
			successResultPanelGameObject.SetActive (false);
			curSolveTime = 0;
			curLevel++;
			print (curLevel + " " + maxLevel);
			if (curLevel <= maxLevel) {
				LoadElectricLevel (curLevel);
			} else {
				Time.timeScale = 1;
				SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");

			}
		}
        #endif


        FixPreferredTilePositions();

        FixTilePositions();

		curSolveTime += Time.deltaTime;
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
				if (miniGameElectricTileScripts [i, j].publicTileType==MiniGameElectricTileScript.PublicTileType.line) {
					miniGameElectricTileScripts [i, j].tileColor = MiniGameElectricTileScript.TileColor.none;
					miniGameElectricTileScripts [i, j].verticalTileColor = MiniGameElectricTileScript.TileColor.none;
					miniGameElectricTileScripts [i, j].horizontalTileColor = MiniGameElectricTileScript.TileColor.none;
				} else if (miniGameElectricTileScripts[i, j].publicTileType == MiniGameElectricTileScript.PublicTileType.lamp) {
					miniGameElectricTileScripts [i, j].TurnOffLamp ();
				}

            }
        }


        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {


                if (miniGameElectricTileScripts[i, j].publicTileType == MiniGameElectricTileScript.PublicTileType.power)
                {

                    if (miniGameElectricTileScripts[i, j].hasOpenGateInUp && j - 1 > -1)
                    {
                        CheckTileAndColoring(GetTile(i, j - 1), MiniGameElectricTileScript.Direction.down, miniGameElectricTileScripts[i, j].tileColor);
                    }
                    if (miniGameElectricTileScripts[i, j].hasOpenGateInRight && i + 1 < size)
                    {
                        CheckTileAndColoring(GetTile(i + 1, j), MiniGameElectricTileScript.Direction.left, miniGameElectricTileScripts[i, j].tileColor);
                    }
                    if (miniGameElectricTileScripts[i, j].hasOpenGateInDown && j + 1 < size)
                    {
                        CheckTileAndColoring(GetTile(i, j + 1), MiniGameElectricTileScript.Direction.up, miniGameElectricTileScripts[i, j].tileColor);
                    }
                    if (miniGameElectricTileScripts[i, j].hasOpenGateInLeft && i - 1 > -1)
                    {
                        CheckTileAndColoring(GetTile(i - 1, j), MiniGameElectricTileScript.Direction.right, miniGameElectricTileScripts[i, j].tileColor);
                    }
                }
            }
        }

        bool isAllLampOn = true;
        for (int i = 0; i < miniGameElectricTileScripts.GetLength(0); i++)
        {
            for (int j = 0; j < miniGameElectricTileScripts.GetLength(1); j++)
            {
                if (miniGameElectricTileScripts[i, j].onGameObject != null && !miniGameElectricTileScripts[i, j].onGameObject.activeSelf)
                {
                    isAllLampOn = false;
                    break;
                }
            }
        }

		if (isAllLampOn && curLevel <=maxLevel &&!successResultPanelGameObject.activeSelf && !isInWinProcess) {
			
			
			isInWinProcess = true;
			backgroundOffGameObject.SetActive (false);
			backgroundOnGameObject.SetActive (true);

			if (GameStateScript.isInMiniGameFromOutOfGame) {

				blureOptimized.enabled = true;
				successResultPanelGameObject.SetActive (true);

				if (levelIndex + 1 > GameStateScript.maxLevelOpenedInMiniGameElectric)
				{
					scrGameManager._Instance.AddGem(200);
					GameStateScript.maxLevelOpenedInMiniGameElectric = levelIndex + 1;
				}

				successTimeText.text = "ﻪﯿﻧﺎﺛ " + ((int)curSolveTime);
				Time.timeScale = 0;


			} else {
				curLevel++;
				if (curLevel <= maxLevelInGame) {
					StartCoroutine (LoadElectricLevelWithFadeScreen (curLevel));
				} else {
					winAudioSource.Play ();
					GameStateScript.isMiniGameElectricSolved = true;
					SceneManagerScript.instance.LoadScene ("School");
				}
			}
		}
    }

	IEnumerator LoadElectricLevelWithFadeScreen(int levelNumber)
	{
		if (!isInLoadLevelWithFadeScreen) {
			isInLoadLevelWithFadeScreen = true;
			if (!GameStateScript.isInMiniGameFromOutOfGame) {
				winAudioSource.Play ();
				yield return new WaitForSeconds (1.5f);
			}
			SceneManagerScript.instance.FadeOutScreen ();
			yield return new WaitForSeconds (1.3f);
			LoadElectricLevel (levelNumber);
			SceneManagerScript.instance.FadeInScreen ();
		}
	}

    public void CheckTileAndColoring(MiniGameElectricTileScript selectedTile, MiniGameElectricTileScript.Direction wantedOpenGate, MiniGameElectricTileScript.TileColor tileColor)
    {
        if (selectedTile != null)
        {
            if (!selectedTile.HasOpenGate(wantedOpenGate))
                return;
			
			if (selectedTile.publicTileType == MiniGameElectricTileScript.PublicTileType.line) {
				
				if (selectedTile.tileType != 4 ? selectedTile.tileColor == MiniGameElectricTileScript.TileColor.none : ((wantedOpenGate==MiniGameElectricTileScript.Direction.up || wantedOpenGate==MiniGameElectricTileScript.Direction.down) ? selectedTile.verticalTileColor==MiniGameElectricTileScript.TileColor.none: selectedTile.horizontalTileColor==MiniGameElectricTileScript.TileColor.none))
				{
					selectedTile.ColoringSelfAndAround(tileColor, wantedOpenGate);
				}
			} else if (selectedTile.publicTileType == MiniGameElectricTileScript.PublicTileType.lamp) {

				if (selectedTile.tileType != 4 ? selectedTile.tileColor == tileColor : ((wantedOpenGate==MiniGameElectricTileScript.Direction.up || wantedOpenGate==MiniGameElectricTileScript.Direction.down) ? selectedTile.verticalTileColor==tileColor : selectedTile.horizontalTileColor==tileColor))
				{
					selectedTile.TurnOnLamp();
				}
			}
				
        }

    }

    public MiniGameElectricTileScript GetTile(int x, int y)
    {

        if (x >= 0 && x < size && y >= 0 && y < size)
        {
            return miniGameElectricTileScripts[x, y];
        }


        return null;
    }




    public void RotateTile(int x, int y)
    {
        miniGameElectricTileScripts[x, y].rotateNumber += 1;
    }
    void FixPreferredTilePositions()
    {
        tilePositions = null;
        tilePositions = new Vector3[size, size];
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                float xPos = transform.position.x + (tileSize * i + tileSize / 2);
                xPos -= (tileSize / 2) * size;

                float yPos = transform.position.y - (tileSize * j + tileSize / 2);
                yPos += (tileSize / 2) * size;

                tilePositions[i, j] = new Vector3(xPos, yPos, transform.position.z);

            }
        }

    }
    void FixTilePositions()
    {
        if (miniGameElectricTileScripts == null)
            return;
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {

                miniGameElectricTileScripts[i, j].transform.position = tilePositions[i, j];

            }
        }
    }

    void LoadElectricLevel(int levelIndex)
    {
		
		this.levelIndex = levelIndex;
		if (levelIndex>GameStateScript.maxLevelOpenedInMiniGameElectric)
			GameStateScript.maxLevelOpenedInMiniGameElectric = levelIndex;


		backgroundOffGameObject.SetActive(true);
		backgroundOnGameObject.SetActive(false);

		JSONNode electricJsonObject = JSON.Parse(electricLevelsJsonText.text);
        size = electricJsonObject["electricLevels"][levelIndex]["size"].AsInt;

        TileContent[] tileContents = new TileContent[electricJsonObject["electricLevels"][levelIndex]["tiles"].Count];

        for (int i = 0; i < electricJsonObject["electricLevels"][levelIndex]["tiles"].Count; i++)
        {
            tileContents[i] = new TileContent(electricJsonObject["electricLevels"][levelIndex]["tiles"][i]["type"].AsInt, electricJsonObject["electricLevels"][levelIndex]["tiles"][i]["x"].AsInt, electricJsonObject["electricLevels"][levelIndex]["tiles"][i]["y"].AsInt, electricJsonObject["electricLevels"][levelIndex]["tiles"][i]["rotateState"].AsInt);
        }

		if (miniGameElectricTileScripts!=null && miniGameElectricTileScripts.Length>0)
		{
			for (int i = 0; i < miniGameElectricTileScripts.GetLength(0); i++)
				for (int j = 0; j < miniGameElectricTileScripts.GetLength(1); j++)
				{
					Destroy(miniGameElectricTileScripts[i,j].gameObject);
				}
		}

        miniGameElectricTileScripts = new MiniGameElectricTileScript[size, size];
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                bool isWantedTileLoad = false;
                for (int k = 0; k < tileContents.Length; k++)
                {
                    if (i == tileContents[k].x && j == tileContents[k].y)
                    {
                        miniGameElectricTileScripts[i, j] = Instantiate(prefabMiniGameElectricTileScripts[tileContents[k].type]);
                        miniGameElectricTileScripts[i, j].rotateNumber = tileContents[k].rotateState;
                        isWantedTileLoad = true;
                    }
                }
                if (!isWantedTileLoad)
                {
                    miniGameElectricTileScripts[i, j] = Instantiate(prefabMiniGameElectricTileScripts[0]);
                }
                miniGameElectricTileScripts[i, j].x = i;
                miniGameElectricTileScripts[i, j].y = j;

            }
        }

		isInWinProcess = false;
		isInLoadLevelWithFadeScreen = false;
    }

    private void OnDrawGizmos()
    {
        DrawGroundOnGizmos();

    }

    void DrawGroundOnGizmos()
    {
        for (int i = 0; i < size + 1; i++)
        {
            float xPos1 = transform.position.x;
            float xPos2 = transform.position.x + tileSize * size;
            float yPos1 = transform.position.y + tileSize * i;
            float yPos2 = transform.position.y + tileSize * i;

            xPos1 -= tileSize * size / 2;
            xPos2 -= tileSize * size / 2;
            yPos1 -= tileSize * size / 2;
            yPos2 -= tileSize * size / 2;

            Gizmos.DrawLine(new Vector3(xPos1, yPos1), new Vector3(xPos2, yPos2));


            xPos1 = transform.position.x + tileSize * i;
            xPos2 = transform.position.x + tileSize * i;
            yPos1 = transform.position.y;
            yPos2 = transform.position.y + size * tileSize;

            xPos1 -= tileSize * size / 2;
            xPos2 -= tileSize * size / 2;
            yPos1 -= tileSize * size / 2;
            yPos2 -= tileSize * size / 2;


            Gizmos.DrawLine(new Vector3(xPos1, yPos1), new Vector3(xPos2, yPos2));
        }

        FixTilePositionsGizmos();
    }


    void FixTilePositionsGizmos()
    {
        tilePositions = null;
        tilePositions = new Vector3[size, size];
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                float xPos = transform.position.x + (tileSize * i + tileSize / 2);
                xPos -= (tileSize / 2) * size;

                float yPos = transform.position.y - (tileSize * j + tileSize / 2);
                yPos += (tileSize / 2) * size;

                tilePositions[i, j] = new Vector3(xPos, yPos, transform.position.z);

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
