/*
 * Loads the scene named "Title Screen" whenever GoToTitle is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToTitleFromSplashScreenScript : MonoBehaviour
{
    public void GoToTitle()
    {
        SceneManager.LoadScene("Title Screen");
    }
}
