/*
 * Chases the object named ThePlayer every frame and, on colliding with a Player-tagged object that
 * is not invulnerable, subtracts dam from the shared player health and starts that player's hit
 * reaction.
 */
using UnityEngine;

public class AIChase : MonoBehaviour
{
    [SerializeField] float dam;

    public GameObject player;
    public float speed;

    private float distance;

    void Start()
    {
        player = GameObject.Find("ThePlayer");
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector2.Distance(transform.position, player.transform.position);
        Vector2 direction = player.transform.position - transform.position;
        // Each step is capped at speed times frame time and never passes the target, so speed 3 at
        // 60 fps moves 0.05 units a frame.
        transform.position = Vector2.MoveTowards(this.transform.position, player.transform.position, speed * Time.deltaTime);
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            if (!collision.transform.GetComponent<PlayerMovement>().isGod)
            {
                GameManager.PlayerHealth -= dam;
                collision.transform.GetComponent<PlayerMovement>().Ondam(transform);
            }
        }
    }
}
