using UnityEngine;
using UnityEngine.UI;

public class CurrentScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Set once on load, so it shows the score reached when this scene opened.
        GetComponent<Text>().text = "Score : " + ScoreUp.score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
