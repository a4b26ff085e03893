/*
 * Decides when and which eggs fall. After each spawn it rolls the next interval, speed, chicken
 * and egg prefab index, then waits until that interval has passed and calls that chicken's Spawn.
 * Over time the normal interval range shrinks. Catching certain eggs starts a slow or fast mode
 * that changes the interval and speed for 6 seconds.
 */
using UnityEngine;

public class MiniGameEggCollectEggSpawnerScript : MonoBehaviour {

    public static MiniGameEggCollectEggSpawnerScript instance;

    /// <summary>
    /// Static copy of _eggPrefabs, set in Start so the chickens can reach the prefabs; indices 0
    /// and 1 are the common eggs and the rest are special.
    /// </summary>
    public static MiniGameEggCollectEggScript[] eggPrefabs;
    public MiniGameEggCollectEggScript[] _eggPrefabs;
    public MiniGameEggCollectChickenScript[] chickens;

    float curInSpecialModeTime;
    int specialModeState = 0;    // 0 : normal ..... 1 : less speed ...... 2 : more speed

    float baseMinTime = 1f, baseMaxTime = 2.5f,
        baseMinSpeed = 1, baseMaxSpeed = 3.5f;

    float inUseMinTime, inUseMaxTime,
        inUseMinSpeed, inUseMaxSpeed;

    float toHardTimeStep = 0.1f;
    float toHardTimeApplyTimeStep = 10f;
    float curToHardTime;
    float inSpecialModeTime = 6f;

    float curSpawnTime;
    float spawnTime;
    float speed;

    /// <summary>
    /// True means the next egg's values must be rolled; it starts true so the first frame rolls
    /// them.
    /// </summary>
    bool spawned = true;
    int spawnEggTypeIndex;
    int spawnChickenIndex;

	void Start () {
        inUseMinTime = baseMinTime;
        inUseMaxTime = baseMaxTime;

        inUseMinSpeed = baseMinSpeed;
        inUseMaxSpeed = baseMaxSpeed;

        eggPrefabs = _eggPrefabs;
        instance = this;
	}

	void Update () {
        ToHardProcess();
        DoSpecial();

        curSpawnTime += Time.deltaTime;
        if (spawned) {
            speed = Random.Range(inUseMinSpeed, inUseMaxSpeed);
            if (specialModeState == 0)
            {
                spawnTime = Random.Range(inUseMinTime, inUseMaxTime);
            }
            else if (specialModeState == 1)
            {
                spawnTime = Random.Range(0.4f, 1.1f);
                // Slow mode fixes the speed at 1 while eggs come every 0.4 to 1.1 seconds.
                speed = 1;
            }
            else if (specialModeState == 2)
            {
                spawnTime = Random.Range(0.4f, 1.1f);
            }

            spawnChickenIndex = Random.Range(0, chickens.Length);

            // Integer Random.Range excludes its top value, so 0 to 20 covers 21 of 100 values,
            // giving about a 21% chance of a special egg.
            bool isSpecialEgg = Random.Range(0, 100) <= 20;
            if (isSpecialEgg) {
                spawnEggTypeIndex = Random.Range(2, eggPrefabs.Length);
            }
            else
            {
                spawnEggTypeIndex = Random.Range(0, 2);
            }

            spawned = false;
        }
        if (curSpawnTime >= spawnTime) {
            curSpawnTime = 0;
            chickens[spawnChickenIndex].Spawn(spawnEggTypeIndex, speed);
            spawned = true;
        }
	}

    #region game state
    public void GoLessSpeed () {
        specialModeState = 1;
        curInSpecialModeTime = 0;
    }

    public void GoMoreSpeed () {
        specialModeState = 2;
        curInSpecialModeTime = 0;
    }

    void DoSpecial () {
        if(specialModeState != 0){
            curInSpecialModeTime += Time.deltaTime;
            if (curInSpecialModeTime >= inSpecialModeTime) {
                specialModeState = 0;
                curInSpecialModeTime = 0;
            } 
        }
    }

    void ToHardProcess() {
        if (inUseMinTime >= 0.2f) {
            curToHardTime += Time.deltaTime;
            // Every 10 seconds both interval bounds drop by 0.1, until the minimum falls below
            // 0.2; after 30 seconds, for example, they are about 0.7 and 2.2.
            if (curToHardTime >= toHardTimeApplyTimeStep)
            {
                inUseMinTime -= toHardTimeStep;
                inUseMaxTime -= toHardTimeStep;
                curToHardTime = 0;
            }
        } 
    }
    #endregion
}
