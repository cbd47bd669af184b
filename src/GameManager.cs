using UnityEngine;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Static, so it outlives scene loads; PlayGame resets it to 100.
    /// </summary>
    public static float PlayerHealth = 100;
  
    // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
    }
}
