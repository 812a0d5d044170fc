/*
 * Pause toggles time, BACK restores time and loads scene 0, and Quit exits.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour
{
    public void Pause()
    {
        // Any nonzero scale, including one such as 0.5, goes to 0; only 0 goes back to 1.
        Time.timeScale = ((Time.timeScale == 0f) ? 1 : 0);
    }

    public void BACK()
    {
        // Time.timeScale stays in effect after a scene loads, so it is reset before the lobby
        // scene opens.
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
