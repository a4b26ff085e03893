/*
 * Every spawnTime seconds, starting on the first frame, places a random enemy prefab at a random
 * spawn point that has no live enemy, tracking one occupant per point.
 */
using System;
using UnityEngine;

public class MiniGameRunnerManeSpawnerScript : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] maneGameObjects;

    GameObject[] curSpawnedManeGameObjects;

    float spawnTime = 5;
    float curTime;

    // Start is called before the first frame update
    void Start()
    {
        curTime = spawnTime;
        // There is one slot per spawn point; a destroyed occupant compares equal to null in Unity,
        // which frees its slot.
        curSpawnedManeGameObjects = new GameObject[spawnPoints.Length];
    }

    // Update is called once per frame
    void Update()
    {
        curTime += Time.deltaTime;
        if (curTime >= spawnTime)
        {
            curTime = 0;
            Spawn();
        }
    }

    void Spawn()
    {
        bool hasFreeSpawnPoint = false;
        for (int i = 0; i < curSpawnedManeGameObjects.Length; i++)
        {
            if (curSpawnedManeGameObjects[i] == null)
                hasFreeSpawnPoint = true;
        }
        // With every point occupied, or no spawn points at all, this spawn is skipped until the
        // next interval.
        if (!hasFreeSpawnPoint)
            return;

        int randomManeIndex = UnityEngine.Random.Range(0, maneGameObjects.Length);
        int randomSpawnPointIndex = UnityEngine.Random.Range(0, spawnPoints.Length);

        if (curSpawnedManeGameObjects[randomSpawnPointIndex] == null)
        {
            GameObject maneGameObject = Instantiate(maneGameObjects[randomManeIndex], spawnPoints[randomSpawnPointIndex].position, 
                Quaternion.Euler(0, 0, 0));
            curSpawnedManeGameObjects[randomSpawnPointIndex] = maneGameObject;
        }
        else
        {
            // Retries random points until a free one comes up; the check above ensures one exists.
            Spawn();
        }
    }
}
