/*
 * Spawns one enemy prefab, chosen by the stored "tekiNum", at this object's position.
 */
using UnityEngine;

public class TekiInstanceScript : MonoBehaviour {

    public GameObject[] enemyObject;

    void Awake()
    {
        // For example, tekiNum 70 gives index 2.
        Instantiate(enemyObject [PlayerPrefs.GetInt("tekiNum", 0) % 68], new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
    }
}
