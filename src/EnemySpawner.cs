/*
 * Every time seconds, spawns a random prefab from enemies at a random point with both coordinates
 * between -19.5 and 19.5. Each coroutine run spawns once, waits, then starts the next run, so
 * spawning continues while this object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{

    [SerializeField] float spawnRadius = 7;
    [SerializeField] float time = 1.5f;
    public GameObject[] enemies;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnAnEnemy());
    }


    IEnumerator SpawnAnEnemy()
    {
        Vector2 spawnPos = new Vector2(Random.Range(-19.5f, 19.5f), Random.Range(-19.5f, 19.5f));
        Instantiate(enemies[Random.Range(0, enemies.Length)], spawnPos, Quaternion.identity);

        yield return new WaitForSeconds(time);

        StartCoroutine(SpawnAnEnemy());
    }
}
