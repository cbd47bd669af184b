using UnityEngine;

public class CameraShake : MonoBehaviour
{

    public float ShakeAmount = 0;

    public static float ShakeTime = 0;

    Vector3 initialPosition;

    // Start is called before the first frame update
    void Start()
    {
        // The rest position is fixed at the origin, so this camera does not follow the player.
        initialPosition = new Vector3(0, 0, -10);
    }

    // Update is called once per frame
    void Update()
    {
        if (ShakeTime > 0)
        {
            // Shake runs for ShakeTime seconds, which Ondam sets to 0.5, and then snaps back.
            transform.position = Random.insideUnitSphere * ShakeAmount + initialPosition;
            ShakeTime -= Time.deltaTime;
        }
        else
        {
            ShakeTime = 0;
            transform.position = initialPosition;
        }
    }
}
