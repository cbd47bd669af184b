using UnityEngine;
using UnityEngine.UI;

public class ScoreUp : MonoBehaviour
{
    /// <summary>
    /// Static, so it persists across scenes until PlayGame zeroes it.
    /// </summary>
    public static int score;

    public static int bestsc;



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {       
        // Refreshed every frame, so every kill shows up at once.
        GetComponent<Text>().text = score.ToString();
    }
}
