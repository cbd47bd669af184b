/*
 * Moves and turns the player from the Horizontal and Vertical axes each physics step, and ends the
 * run once the shared health reaches zero. Ondam, called by AIChase on a hit, shakes the camera
 * and starts Godtime, which keeps isGod true for 2.4 seconds while the sprite flashes; AIChase
 * skips damage while isGod is set. Health raised above 100 by pickups is clamped here and copied
 * into Hp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    CircleCollider2D cc2;

    [SerializeField]private float speed;
    [SerializeField]private float rotationSpeed;
    SpriteRenderer spr;

    Rigidbody2D rid;
    public float Hp;
    public bool isGod;
    [SerializeField] private TrailRenderer tr;
    // Start is called before the first frame update
    void Start()
    {
        tr = GetComponent<TrailRenderer>();    
        spr = gameObject.GetComponent<SpriteRenderer>();
        rid = GetComponent<Rigidbody2D>();
        cc2 = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        float Xinput = Input.GetAxis("Horizontal");
        float Yinput = Input.GetAxis("Vertical");

        Vector2 moveDir = new Vector2(Xinput, Yinput);
        // The magnitude is read before normalizing, so partial analog tilt moves slower, while
        // diagonal keys with magnitude 1.41 are capped to 1.
        float inputMagnitude = Mathf.Clamp01(moveDir.magnitude);
        moveDir.Normalize();

        transform.Translate(moveDir * speed * inputMagnitude * Time.deltaTime, Space.World);

        if (GameManager.PlayerHealth <= 0)
        {
            if (ScoreUp.score > ScoreUp.bestsc)
            {
                ScoreUp.bestsc = ScoreUp.score;
            }
            // The best score is recorded before this scene change.
            SceneManager.LoadScene("GameOverScene");
            Cursor.visible = true;
        }


        if (moveDir != Vector2.zero)
        {
            Quaternion toRotate = Quaternion.LookRotation(Vector3.forward, moveDir);
            // Turns at most rotationSpeed degrees per second toward the movement direction.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, toRotate, rotationSpeed * Time.deltaTime);
        }

        if (GameManager.PlayerHealth > 100)
        {
            GameManager.PlayerHealth = 100;
        }

        Hp = GameManager.PlayerHealth;
    }

    public void Ondam(Transform Monster)
    {
        CameraShake.ShakeTime = 0.5f;
        StartCoroutine("Godtime");
    }

    IEnumerator Godtime()
    {
        isGod = true;  
        // Three cycles of 0.4 plus 0.4 seconds give the 2.4 seconds of invulnerability.
        for (int i = 0; i < 3; i++)
        {         
            spr.color = new Color(1f, 1f, 1f, 0.4f);       
            yield return new WaitForSeconds(0.4f);            
            spr.color = new Color(1f, 1f, 1f, 0.8f);
            yield return new WaitForSeconds(0.4f);
        }

        spr.color = new Color(1f, 1f, 1f, 1f);
        isGod = false;
        yield return null;
    }
}
