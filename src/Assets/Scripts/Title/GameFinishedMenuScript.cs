/*
 * Runs the end-of-game menu. Update plays menuSound whenever the event system's selection changes,
 * and the public methods load scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GameFinishedMenuScript : MonoBehaviour
{
    public GameObject eventSystemGameObject;
    private GameObject lastSelectedObject;
    private AudioSource menuSoundSource;
    public AudioClip menuSound;

    // Start is called before the first frame update
    void Start()
    {
        menuSoundSource = GetComponent<AudioSource>();

        lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // A mouse release cycles the event system object and resets lastSelectedObject to its
        // first-selected object. The sound check below then compares the current selection against
        // that object.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            eventSystemGameObject.SetActive(false);
            eventSystemGameObject.SetActive(true);

            lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject;
        }

        if (eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject != lastSelectedObject)
        {
            lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject;

            menuSoundSource.clip = menuSound;
            menuSoundSource.Play();
        }
    }

    public void PlayAgain()
    {
        // Reloads the active scene by its own name, starting it again from the beginning.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Customize()
    {
        // These names must match scenes included in the build settings exactly, or LoadScene
        // fails.
        SceneManager.LoadScene("Bump Boss Setup");
    }

    public void RaceCustomize()
    {
        SceneManager.LoadScene("Race Setup");
    }

    public void LevelSelect()
    {
        SceneManager.LoadScene("Bump Boss Level Select");
    }

    public void Title()
    {
        SceneManager.LoadScene("Title Screen");
    }
}
