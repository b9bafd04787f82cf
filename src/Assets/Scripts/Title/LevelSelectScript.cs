/*
 * Runs the level select menu. Each level method swaps the preview sprite, moves the selection to
 * the start button and stores a level name, which is also the scene name that StartButton loads.
 * Update and PlaySound share lastSelectedObject, so the menu sound plays once per selection
 * change, whether the change comes from navigation or from a level method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelectScript : MonoBehaviour
{
    public GameObject eventSystemGameObject;
    public GameObject previewPicture;

    public Image smallPlatformPreview;
    public Image hashtagPlatformPreview;
    public Image fourIslandsPreview;
    public Image ringIslandPreview;
    public Image ringPreview;
    public Image linesPreview;

    public GameObject startButton;

    /// <summary>
    /// Scene name passed to LoadScene. It starts as firstLevelName and is replaced by each level
    /// method.
    /// </summary>
    private string levelSelected;

    public string firstLevelName;

    public GameObject levelText;

    private GameObject lastSelectedObject;
    private AudioSource menuSoundSource;
    public AudioClip menuSound;

    // Start is called before the first frame update
    void Start()
    {
        levelSelected = firstLevelName;
        // Pressing start before choosing a level loads firstLevelName, so this value has to be a
        // loadable scene name.
        levelText.GetComponent<TextMeshProUGUI>().text = firstLevelName;

        menuSoundSource = GetComponent<AudioSource>();

        lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().firstSelectedGameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // Same mouse-release handling as the end-of-game menu: the event system is cycled and the
        // last selection is reset to its first-selected object.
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

    public void SmallPlatformButton()
    {
        previewPicture.GetComponent<Image>().sprite = smallPlatformPreview.sprite;
        // The selection moves before PlaySound runs, so PlaySound sees the start button as the new
        // selection.
        EventSystem.current.SetSelectedGameObject(startButton);
        // This string is both the label shown to players and the scene name loaded by StartButton.
        levelSelected = "Small Platform";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void HashtagPlatform()
    {
        previewPicture.GetComponent<Image>().sprite = hashtagPlatformPreview.sprite;
        EventSystem.current.SetSelectedGameObject(startButton);
        levelSelected = "# Platform";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void FourIslands()
    {
        previewPicture.GetComponent<Image>().sprite = fourIslandsPreview.sprite;
        EventSystem.current.SetSelectedGameObject(startButton);
        levelSelected = "4 Islands";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void RingIsland()
    {
        previewPicture.GetComponent<Image>().sprite = ringIslandPreview.sprite;
        EventSystem.current.SetSelectedGameObject(startButton);
        levelSelected = "Ring Island";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void Ring()
    {
        previewPicture.GetComponent<Image>().sprite = ringPreview.sprite;
        EventSystem.current.SetSelectedGameObject(startButton);
        levelSelected = "Ring";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void Lines()
    {
        previewPicture.GetComponent<Image>().sprite = linesPreview.sprite;
        EventSystem.current.SetSelectedGameObject(startButton);
        levelSelected = "Lines";
        levelText.GetComponent<TextMeshProUGUI>().text = levelSelected;

        PlaySound();
    }

    public void StartButton()
    {
        // Loads the last stored name; a name not included in the build settings makes LoadScene
        // fail.
        SceneManager.LoadScene(levelSelected);
    }

    public void PlaySound()
    {
        // Updating lastSelectedObject here means Update sees no change on the next frame and does
        // not play the sound again. If the start button was already the last selection, no sound
        // plays.
        if (eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject != lastSelectedObject)
        {
            lastSelectedObject = eventSystemGameObject.GetComponent<EventSystem>().currentSelectedGameObject;

            menuSoundSource.clip = menuSound;
            menuSoundSource.Play();
        }
    }
}
