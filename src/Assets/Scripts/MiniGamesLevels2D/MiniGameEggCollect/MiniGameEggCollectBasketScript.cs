/*
 * Moves the basket sideways with the mouse, clamped to x between -2.74 and 2.74 world units. It
 * also counts caught eggs, showing one in-basket egg object per catch up to the array's size.
 */
using UnityEngine;

public class MiniGameEggCollectBasketScript : MonoBehaviour {

    public static MiniGameEggCollectBasketScript instance;

    public PolygonCollider2D polygonCollider2DComponent;

    public GameObject[] eggsInBasketGameObjects;

    public int curEggInBasketNumber;

	void Start () {
        polygonCollider2DComponent = GetComponent<PolygonCollider2D>();
        instance = this;
	}

    void Update () {
        float mouseX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
        if (mouseX <= -2.74) {
            mouseX = -2.74f;
        }
        else if (mouseX >= 2.74) {
            mouseX = 2.74f;
        }

        this.transform.position = new Vector3(mouseX, transform.position.y, transform.position.z);
    }

    public void AddEgg () {
        if (curEggInBasketNumber < eggsInBasketGameObjects.Length) {
            eggsInBasketGameObjects[curEggInBasketNumber].SetActive(true);
        }
        // The counter still rises past the visible eggs, so the score keeps going; with 5 objects,
        // the sixth catch shows nothing new but counts 6.
        curEggInBasketNumber++;
    }

    public void DeleteAllEggs() {
        for (int i = 0; i < eggsInBasketGameObjects.Length; i++)
        {
            eggsInBasketGameObjects[i].SetActive(false);
        }
        curEggInBasketNumber = 0;
    }
}
