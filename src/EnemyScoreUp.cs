/*
 * Adds 10 to the shared score whenever a Bullet-tagged trigger enters this object.
 */
using UnityEngine;

public class EnemyScoreUp : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Bullet")
        {
            ScoreUp.score += 10;
        }
    }
}
