/*
 * Launches the bullet once, at spawn, toward the mouse's world position at constant speed force,
 * turned to face along its flight. On entering an Enemy-tagged trigger it destroys itself, adds 10
 * to the score and takes 25 from that enemy's health.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    Vector3 mousePos;
    Camera mainCam;
    Rigidbody2D rb;
    public float force;

    void Start()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        rb = GetComponent<Rigidbody2D>();
        mousePos = mainCam.ScreenToWorldPoint(Input.mousePosition);
        Vector3 direction = mousePos - transform.position;
        Vector3 rotation = transform.position - mousePos;
        // Normalizing keeps the speed equal to force however far away the mouse is.
        rb.velocity = new Vector2(direction.x, direction.y).normalized * force;
        float rot = Mathf.Atan2(rotation.y, rotation.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rot + 90);
    }
    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            Destroy(gameObject);
            ScoreUp.score += 10;
            collision.GetComponent<EnemyHealth>().health -= 25;
        }
        
    }
}
