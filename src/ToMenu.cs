/*
 * Loads the scene named StartScene when Menu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMenu : MonoBehaviour
{
    public void Menu()
    {
        SceneManager.LoadScene("StartScene");
    }
}
