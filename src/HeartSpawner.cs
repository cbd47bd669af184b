/*
 * Every hearttime seconds, spawns a random prefab from heart at a random point with both
 * coordinates between -19.5 and 19.5. Each coroutine run spawns once, waits, then starts the next
 * run, so spawning continues while this object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeartSpawner : MonoBehaviour
{

    [SerializeField] float heartspawnRadius = 7;
    [SerializeField] float hearttime = 1.5f;
    public GameObject[] heart;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnAHeart());
    }


    IEnumerator SpawnAHeart()
    {
        Vector2 spawnPos = new Vector2(Random.Range(-19.5f, 19.5f), Random.Range(-19.5f, 19.5f));
        Instantiate(heart[Random.Range(0, heart.Length)], spawnPos, Quaternion.identity);

        yield return new WaitForSeconds(hearttime);

        StartCoroutine(SpawnAHeart());
    }
}
