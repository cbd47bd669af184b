/*
 * Quits the running application when End is called; the call has no effect inside the editor.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    public void End()
    {
        Application.Quit();
    }
}
