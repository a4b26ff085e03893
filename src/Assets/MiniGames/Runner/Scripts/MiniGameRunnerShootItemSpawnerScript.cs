/*
 * Every five seconds, starting on the first frame, spawns a random item prefab at a random spawn
 * point and pushes it left; each prefab needs a Rigidbody2D.
 */
using System;
using UnityEngine;

public class MiniGameRunnerShootItemSpawnerScript : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] shootItemGameObjects;

    float spawnTime = 5;
    float curTime;

    // Start is called before the first frame update
    void Start()
    {
        curTime = spawnTime;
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
        int randomShootItemIndex = UnityEngine.Random.Range(0, shootItemGameObjects.Length);
        int randomSpawnPointIndex = UnityEngine.Random.Range(0, spawnPoints.Length);

        GameObject shootItemGameObject = Instantiate(shootItemGameObjects[randomShootItemIndex], spawnPoints[randomSpawnPointIndex].position,
            Quaternion.Euler(0, 0, 0));
        Rigidbody2D rigidBody2DComponent = shootItemGameObject.GetComponent<Rigidbody2D>();
        // Without a ForceMode the force acts for one physics step, giving a single leftward push.
        rigidBody2DComponent.AddForce(new Vector2(-30, 0));
    }
}
