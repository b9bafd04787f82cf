/*
 * Drives the title screen's three panels. Main, settings and credits are switched so that one is
 * active at a time, and each switch puts the keyboard or controller selection on that panel's
 * default control. Update restores that selection after any mouse button release and plays the
 * menu sound whenever the EventSystem's selected object changes. Entering settings snapshots both
 * stored volumes, so BackToMainMenu can hand them back to AudioManagerScript. AcceptSettings
 * returns to the main menu without restoring them.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TitleMenu : MonoBehaviour
{
    public GameObject eventSystemGameObject;
    public GameObject bumpBossButton;
    public GameObject soundFXSliderObject;
    public GameObject backButton;
    private GameObject lastSelectedObject;

    private AudioSource menuSoundSource;
    public AudioClip menuSound;

    public GameObject mainMenu;
    public GameObject settingsMenu;
    public GameObject creditsMenu;

    public GameObject audioManager;
    public float oldSoundFXVolume;
    public float oldMusicVolume;

    // Start is called before the first frame update
    void Start()
    {
        menuSoundSource = GetComponent<AudioSource>();

        // Seeding with the first selected object means the selection sound plays only once the
        // selection differs from it.
        lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject;

        mainMenu.SetActive(true);
        settingsMenu.SetActive(false);
        creditsMenu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            // After a click, the selection is forced back to the visible panel's default control,
            // so navigation always continues from a known element.
            eventSystemGameObject.SetActive(false);
            eventSystemGameObject.SetActive(true);

            if(mainMenu.activeSelf)
            {
                eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(bumpBossButton);
            }
            else if(settingsMenu.activeSelf)
            {
                eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(soundFXSliderObject);
            }
            else if(creditsMenu.activeSelf)
            {
                eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(backButton);
            }
        }

        // Any change counts, including a change to or from null. A forced re-selection after a
        // click also triggers the sound when it moves the selection.
        if (eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject != lastSelectedObject)
        {
            lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject;
            menuSoundSource.clip = menuSound;
            menuSoundSource.Play();
        }
    }

    public void BumpBossButton()
    {
        SceneManager.LoadScene("Bump Boss Setup");
    }

    public void RaceButton()
    {
        SceneManager.LoadScene("Race Setup");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void SettingsMenu()
    {
        mainMenu.SetActive(false);
        settingsMenu.SetActive(true);
        creditsMenu.SetActive(false);

        // GetFloat returns 0 for a key that was never stored, and in that case 0 is what a cancel
        // restores.
        oldSoundFXVolume = PlayerPrefs.GetFloat("SoundFX Volume");
        oldMusicVolume = PlayerPrefs.GetFloat("Music Volume");

        eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(soundFXSliderObject);
    }

    public void CreditsMenu()
    {
        mainMenu.SetActive(false);
        settingsMenu.SetActive(false);
        creditsMenu.SetActive(true);

        eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(backButton);
    }

    public void AcceptSettings()
    {
        mainMenu.SetActive(true);
        settingsMenu.SetActive(false);
        creditsMenu.SetActive(false);

        eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(bumpBossButton);
    }

    public void BackToMainMenu()
    {
        // Volume changes are undone only when leaving from the settings panel; leaving the credits
        // panel touches no audio.
        if (settingsMenu.activeSelf)
        {
            audioManager.GetComponent<AudioManagerScript>().SetFXVolume(oldSoundFXVolume);
            audioManager.GetComponent<AudioManagerScript>().SetMusicVolume(oldMusicVolume);
        }

        mainMenu.SetActive(true);
        settingsMenu.SetActive(false);
        creditsMenu.SetActive(false);

        eventSystemGameObject.GetComponent<EventSystem>().SetSelectedGameObject(bumpBossButton);
    }
}
