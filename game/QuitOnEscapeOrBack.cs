using UnityEngine;

///<summary>
/// Quits the application when Escape (or Back on Android) is pressed.
/// </summary>
public class QuitOnEscapeOrBack : MonoBehaviour
{
    private void Update()
    {
        // On Android the Back key arrives as KeyCode.Escape, so one check covers both.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
