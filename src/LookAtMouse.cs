using UnityEngine;

public class LookAtMouse : MonoBehaviour
{
    Transform m_transform;

    // Start is called before the first frame update
    void Start()
    {        
       m_transform = transform;
    }
  

    public void LAMouse()
    {
        Vector2 direction = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - (Vector2)m_transform.position;

        // Subtracting 90 degrees turns the sprite's up axis, not its right axis, toward the
        // cursor.
        Quaternion toRotation = Quaternion.AngleAxis(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90, Vector3.forward);
        m_transform.rotation = toRotation;

    }

    // Update is called once per frame
    void Update()
    {
       // Rotation is recomputed every frame from the current mouse position.
       LAMouse();
    }
}
