/*
 * Keeps a chain of truck segments. Each new one sits at the previous one's endPoint, with a random
 * z length and a chosen cutpoint at its end. Cut drops every segment up to the cut one and reveals
 * the cut faces, and GetNextTruck lets Saw move on. Awake freezes time behind the help panel
 * unless the tutorial was already seen in the out-of-game mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrunkManager : MonoBehaviour {

	public GameObject helpPanel;

	public TruckConroller baseTrunk;
	public Cutpoint[] cutPoints;
	public Transform startPos;
	public Transform endPos;
	public Transform deadPoint;
	[Header("Debug")]
	public List<GameObject> truckPool;
	public bool isInitCreation;

	public float minTruckSize = 1;
	public float maxTruckSize = 5;

	public Cutpoint c;

	public static TrunkManager _instance;

	public static TrunkManager instance {
		get {
			// Falls back to a scene search when the field is unset.
			if (!_instance) {
				_instance = FindObjectOfType<TrunkManager>();
			}
			return _instance;
		}
	}

	public void Reset() {
		Start();
	}

    void Awake()
    {
		Time.timeScale = 0;
        if (!scrGameManager._Instance.showTutorial_CutTimber || !GameStateScript.isInMiniGameFromOutOfGame)
		{
            scrGameManager._Instance.showTutorial_CutTimber = true;
            helpPanel.SetActive(true);
            allowStartGame = true;
            Time.timeScale = 0;
        }
		else
		{
            helpPanel.SetActive(false);
            allowStartGame = true;
            Time.timeScale = 1;
        }
    }

    void Start () {
		StartGame();
		c = cutPoints[0];
	}

    public void AllStartGame()
    {
        Time.timeScale = 1;
        allowStartGame = true;
    }
	
	public void StartGame() {
		isInitCreation = true;
		// Destroys every truck in the scene and empties the pool before creating the first
		// segment.
		TruckConroller[] trucks = FindObjectsOfType<TruckConroller>();
		for(int i = 0; i < trucks.Length; i++) {
			Destroy(trucks[i].gameObject);
		}
		truckPool.Clear();
		CreateTruck();
		
	}

	public void CreateTruck() {
		Cutpoint point = SelectCutPoint();
		if (isInitCreation) {
			// The first segment spawns at startPos; later ones chain from the endPoint of the last
			// pooled segment.
			truckPool.Add(Instantiate(baseTrunk.gameObject, startPos.position, Quaternion.identity, transform));
		}
		else {
			truckPool.Add(Instantiate(baseTrunk.gameObject, truckPool[truckPool.Count - 1].GetComponent<TruckConroller>().endPoint.position, Quaternion.identity, transform));
		}
        float rd = UnityEngine.Random.Range(minTruckSize, maxTruckSize);
        truckPool[truckPool.Count - 1].transform.localScale = new Vector3(truckPool[truckPool.Count - 1].transform.localScale.x, truckPool[truckPool.Count - 1].transform.localScale.y, rd);
		Instantiate(point.gameObject, truckPool[truckPool.Count - 1].GetComponent<TruckConroller>().endPoint.position, Quaternion.identity, truckPool[truckPool.Count - 1].transform);
		if(isInitCreation) {
			truckPool[0].GetComponent<TruckConroller>().iAmTheFirst = true;
			isInitCreation = false;
		}
	}

	public Cutpoint SelectCutPoint() {
		Cutpoint c = cutPoints[Random.Range(0, cutPoints.Length)];
		// When index 3 is picked, it is replaced by index 0 if Random.Range(0,5) gives 3 or 4.
		// With four entries, index 3 comes out 3/20 of the time and index 0 comes out 7/20.
		if(c == cutPoints[3]) {
			if(Random.Range(0,5) > 2) {
				return cutPoints[0];
			}
		}
		return c;
	}

	public static bool allowStartGame = false;
	public void Cut(Cutpoint from) {
		// index stays 0 if no segment's cutpoint matches.
		int index = 0;
		for (int i = 0; i < truckPool.Count; i++) {
			if (from == truckPool[i].GetComponentInChildren<Cutpoint>()) {
				index = i;
				break;
			}
		}
		List<GameObject> toDestroyList = new List<GameObject>();
		// Collects segments from the front up to and including the cut one, so cutting the third
		// gives the first three.
		for (int i = 0; i < truckPool.Count; i++) {
			toDestroyList.Add(truckPool[i]);
			if (i == index) {
				break;
			}
		}

		// The segment after the cut one shows its first cut face, so that segment must exist in
		// the pool.
		truckPool[index + 1].GetComponent<TruckConroller>().ActiveFirstCutedPoint();
		for (int i = 0; i < toDestroyList.Count; i++) {
			RemoveFromPool(toDestroyList[i]);
			toDestroyList[i].GetComponent<TruckConroller>().DeactiveMainCutpoint();
			if (!toDestroyList[i].GetComponent<TruckConroller>().iAmTheFirst) {
				toDestroyList[0].GetComponent<TruckConroller>().ActiveFirstCutedPoint();
			}
			toDestroyList[i].GetComponent<TruckConroller>().Cut();
		}
		// The last dropped segment, which is the cut one, shows its end face and plays the drop
		// sound.
		toDestroyList[toDestroyList.Count - 1].GetComponent<TruckConroller>().ActiveLastCutedPoint();
	}

	public void RemoveFromPool(GameObject go) {
		truckPool.Remove(go);
	}

	public GameObject GetNextTruck(GameObject current) {
		foreach (GameObject trunk in truckPool) {
			// Returns the following pooled segment, so current must not be the last one.
			if (trunk == current)
				return truckPool[truckPool.IndexOf(current) + 1];
		}
		return null;
	}
}
