using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The text is set once in Start, so it shows the best score as it stood when this object
        // loaded.
        GetComponent<Text>().text = "Best Score : " + ScoreUp.bestsc.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
