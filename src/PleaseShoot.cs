/*
 * Aims this object at the mouse every frame and, while the left button is held, fires bullet from
 * bulletTransform at most once per timeBetweenFiring seconds. After a shot, canFire stays false
 * while timer adds frame time; once timer exceeds timeBetweenFiring, firing is allowed again and
 * timer resets. Each shot restarts the sf animation.
 */
using UnityEngine;

public class PleaseShoot : MonoBehaviour
{
    
    Camera mainCam;
    Vector3 mousePos;

    public GameObject bullet;
    public Transform bulletTransform;

    public bool canFire;
    float timer;
    public float timeBetweenFiring;  
    Transform m_transform;
    GameObject player;
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GameObject.Find("ThePlayer");
        mainCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        m_transform = transform;
    }


    public void LAMouse()
    {

        Vector2 direction = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - (Vector2)m_transform.position;
  

        // Subtracting 90 degrees points the object's up axis, not its right axis, at the mouse.
        Quaternion toRotation = Quaternion.AngleAxis(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90, Vector3.forward);
        m_transform.rotation = toRotation;

    }

    // Update is called once per frame
    void Update()
    {
        LAMouse();

        if (!canFire)
        {
            timer += Time.deltaTime;
            if (timer > timeBetweenFiring)
            {
                canFire = true;
                timer = 0;
            }
        }
        if (Input.GetMouseButton(0) && canFire)
        {
            anim.Play("sf", -1, 0);
            canFire = false;
            // Spawns the bullet unrotated; BulletScript sets its heading from the mouse.
            Instantiate(bullet, bulletTransform.position, Quaternion.identity);
        }
    }
}
