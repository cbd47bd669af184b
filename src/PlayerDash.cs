/*
 * Each physics step clears the body's velocity and, when Space is held and dashing is allowed,
 * pushes the body toward the mouse as measured from the screen center, then blocks dashing until
 * 80 steps have counted down.
 */
using UnityEngine;

public class PlayerDash : MonoBehaviour
{
    int dashSpeed = 27182818;
    public Rigidbody2D rg;
    bool dash = true;
    int dashCooldown = 80;
    void FixedUpdate()
    {
        if (dashCooldown == 0)
        {
            dash = true;
        }
        else
        {
            dashCooldown -= 1;
        }
        rg.velocity = new Vector2(0, 0);
        if (Input.GetKey(KeyCode.Space) && dash)
        {
            Vector2 look = (Input.mousePosition - new Vector3(Screen.width / 2, Screen.height / 2)).normalized;
            rg.AddForce(look * dashSpeed * Time.fixedDeltaTime);
            dash = false;
            // At Unity's default 50 physics steps per second, 80 steps is 1.6 seconds.
            dashCooldown = 80;
        }
    }
}
