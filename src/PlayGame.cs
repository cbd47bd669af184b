/*
 * Starts a fresh run by loading GameScene, hiding the cursor, and resetting health to 100 and
 * score to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayGame : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene("GameScene");
        Cursor.visible = false;
        GameManager.PlayerHealth = 100;
        ScoreUp.score = 0;
    }
}
