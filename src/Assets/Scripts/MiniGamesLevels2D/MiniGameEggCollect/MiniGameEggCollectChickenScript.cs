/*
 * Spawn plays the chicken's sound and drops an egg of the given prefab index from spawnTransform
 * at the given speed. It reads the spawner's static eggPrefabs, which the spawner fills in its
 * Start.
 */
using UnityEngine;

public class MiniGameEggCollectChickenScript : MonoBehaviour {
    
    public Transform spawnTransform;

    AudioSource audioSourceComponent;

	void Start () {
        audioSourceComponent = GetComponent<AudioSource>();
	}
	
	void Update () {
		
	}

    public void Spawn (int eggTypeIndex, float speed) {
        audioSourceComponent.Play();

        MiniGameEggCollectEggScript egg = Instantiate(MiniGameEggCollectEggSpawnerScript.eggPrefabs[eggTypeIndex],
            spawnTransform.position, Quaternion.Euler(0, 0, 0));
        egg.moveSpeed = speed;
    }
}
