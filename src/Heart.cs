using UnityEngine;

public class Heart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Healing may exceed 100 for a moment; PlayerMovement clamps it back to 100.
            GameManager.PlayerHealth += 30;
            Destroy(gameObject);
            Debug.Log("heart");
        }
    }
}
