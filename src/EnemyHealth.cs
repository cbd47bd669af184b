using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float health;
    public float maxhealth;
    void Start()
    {
        health = maxhealth;
    }

    // Update is called once per frame
    void Update()
    {
        // Destroyed at below 1, so small fractional leftovers also count as dead.
        if (health < 1)
        {
            Destroy(gameObject);
        }
    }
}
