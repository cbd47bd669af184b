using UnityEngine;
using UnityEngine.UI;

public class PentagonEnemyBar : MonoBehaviour
{
    GameObject enemy;
    Image img;

    // Start is called before the first frame update
    void Start()
    {
        img = transform.GetChild(0).GetComponent<Image>();
        // Expects the hierarchy enemy, then canvas, then this bar, with the Image as the first
        // child.
        enemy = transform.parent.parent.gameObject;
        transform.parent.GetComponent<Canvas>().worldCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // Fill is health divided by maxhealth, so 50 of 100 shows half; maxhealth must not be
        // zero.
        img.fillAmount = transform.parent.parent.GetComponent<EnemyHealth>().health / transform.parent.parent.GetComponent<EnemyHealth>().maxhealth;
    
    }

    void FixedUpdate()
    {
        transform.position = enemy.transform.position;
        // Stays 1.5 units below the enemy, updated in the physics step.
        transform.position += new Vector3(0,-1.5f);
    }
}
