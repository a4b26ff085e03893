/*
 * Scrolls one wire left at the manager's speed for its index. Each time the wire reaches the end
 * point, it jumps back to the return point and refills every lamp slot with a randomly chosen
 * lamp. Spawned lamps are parented to their slot, so they travel with the wire, and they are told
 * which wire they belong to. On its first frame the wire does not move: a wire marked isFirstWire
 * keeps whatever already sits under its slots, and any other wire spawns a fresh set.
 */
using UnityEngine;

public class MiniGameLampsWireScript : MonoBehaviour
{
    public bool isWire2;
    public Transform[] lampPointTransforms;
    public bool isFirstWire;

    private bool isFirstSpawn = true;

    private void Start()
    {

    }

    private void Update()
    {
        if (isFirstSpawn && isFirstWire)
        {
            isFirstSpawn = false;
        }
        else if (isFirstSpawn && !isFirstWire)
        {
            SpawnNewLamps();
            isFirstSpawn = false;
        }
        else
        {
            // Moves left by speed times frame time; e.g. 1.5 units per second over a 0.02 s frame
            // moves 0.03 units.
            transform.position += new Vector3(-MiniGameLampsManagerScript.instance.GetCurWireSpeed(isWire2 ? 1 : 0) * Time.deltaTime, 0);
            if (transform.position.x <= MiniGameLampsManagerScript.instance.endPointTransform.position.x)
            {
                // Only x is reset, to the return point's x; any distance past the end point is not
                // carried over.
                transform.position = new Vector3(MiniGameLampsManagerScript.instance.returnPointTransform.position.x, transform.position.y, transform.position.z);
                SpawnNewLamps();
            }
        }

    }

    void SpawnNewLamps()
    {
        if (MiniGameLampsManagerScript.instance == null)
        {
            return;
        }
        for (int i = 0; i < lampPointTransforms.Length; i++)
        {
            // Only the first child of a slot is removed, and Destroy takes effect at the end of
            // the frame.
            if (lampPointTransforms[i].childCount > 0)
            {
                Destroy(lampPointTransforms[i].GetChild(0).gameObject);
            }
            int randomPercent = UnityEngine.Random.Range(0, 100);
            GameObject newSpawnLampGameObject = null;
            // Random.Range(0, 100) gives 0 to 99, so the odds are 50% normal, 30% burned and 20%
            // special, the last split evenly three ways.
            if (randomPercent < 50) // Normal
            {
                newSpawnLampGameObject = Instantiate(MiniGameLampsManagerScript.instance.normalLampGameObjects[UnityEngine.Random.Range(0, MiniGameLampsManagerScript.instance.normalLampGameObjects.Length)]);
            }
            else if (randomPercent < 80) // Burned
            {
                newSpawnLampGameObject = Instantiate(MiniGameLampsManagerScript.instance.burnedLampGameObjects[UnityEngine.Random.Range(0, MiniGameLampsManagerScript.instance.burnedLampGameObjects.Length)]);
            }
            else // Special Lamps
            {
                // Range(0, 3) yields 0, 1 or 2, so one of the three cases always assigns the lamp.
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0: // Speed Up
                        newSpawnLampGameObject = Instantiate(MiniGameLampsManagerScript.instance.speedUpLampGameObject);
                        break;
                    case 1: // Speed Down
                        newSpawnLampGameObject = Instantiate(MiniGameLampsManagerScript.instance.speedDownLampGameObject);
                        break;
                    case 2: // Cracked
                        newSpawnLampGameObject = Instantiate(MiniGameLampsManagerScript.instance.crackedLampGameObject);
                        break;
                }
            }
            // Parenting makes the lamp move with the wire; its position is then snapped to the
            // slot.
            newSpawnLampGameObject.transform.parent = lampPointTransforms[i];
            newSpawnLampGameObject.transform.position = lampPointTransforms[i].position;
            MiniGameLampsLampScript miniGameLampsLampScript = newSpawnLampGameObject.GetComponent<MiniGameLampsLampScript>();
            miniGameLampsLampScript.wireIndex = isWire2 ? 1 : 0;
        }
    }
}
