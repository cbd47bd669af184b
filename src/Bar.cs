/*
 * Keeps this object 1.5 units below the object named ThePlayer, placing it again every physics
 * step.
 */
using UnityEngine;

public class Bar : MonoBehaviour
{
    GameObject player;
    
    void Start()
    {
        player = GameObject.Find("ThePlayer");
    }

    void FixedUpdate()
    {
        transform.position = player.transform.position;
        transform.position += new Vector3(0, -1.5f);
    }
}
