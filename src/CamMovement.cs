/*
 * Eases the camera toward the player plus offset, closing a fraction equal to speed times frame
 * time of the remaining gap each frame.
 */
using UnityEngine;

public class CamMovement : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;
    public float speed;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        Vector3 toPos = player.position + offset;
        transform.position = Vector3.Lerp(transform.position, toPos, speed * Time.deltaTime);

    }
}
