/*
 * Runs the countdown before a race: Start fully freezes the players' rigidbodies and RaceStart
 * releases them. Each of Timer3, Timer2, Timer1 and Go plays a sound and resets the shared text to
 * its label, to the size captured in Start and to opaque white. Update then grows the text by one
 * point and lowers its alpha by 0.02 every frame, so a fresh label reaches full transparency after
 * 50 frames. These public methods are not called here, so their order depends on whatever invokes
 * them.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StartRaceCountdownScript : MonoBehaviour
{
    public GameObject startRaceText;
    public GameObject[] players;

    private int startFontSize;

    private AudioSource sounds;
    public AudioClip start321Sound;
    public AudioClip goSound;

    // Start is called before the first frame update
    void Start()
    {
        sounds = GetComponent<AudioSource>();

        for(int i = 0; i < players.Length; i++)
        {
            players[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }

        // Stored as an int, so a fractional starting size is truncated each time a label resets.
        startFontSize = (int)startRaceText.GetComponent<TextMeshProUGUI>().fontSize;
    }

    // Update is called once per frame
    void Update()
    {
        TextMeshProUGUI tmpro = startRaceText.GetComponent<TextMeshProUGUI>();
        tmpro.fontSize += 1;
        tmpro.color -= new Color(0, 0, 0, 0.02f);
    }

    public void Timer3()
    {
        sounds.clip = start321Sound;
        sounds.Play();

        startRaceText.GetComponent<TextMeshProUGUI>().text = "" + 3;
        startRaceText.GetComponent<TextMeshProUGUI>().fontSize = startFontSize;
        startRaceText.GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 1);
    }

    public void Timer2()
    {
        sounds.clip = start321Sound;
        sounds.Play();

        startRaceText.GetComponent<TextMeshProUGUI>().text = "" + 2;
        startRaceText.GetComponent<TextMeshProUGUI>().fontSize = startFontSize;
        startRaceText.GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 1);
    }

    public void Timer1()
    {
        sounds.clip = start321Sound;
        sounds.Play();

        startRaceText.GetComponent<TextMeshProUGUI>().text = "" + 1;
        startRaceText.GetComponent<TextMeshProUGUI>().fontSize = startFontSize;
        startRaceText.GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 1);
    }

    public void Go()
    {
        sounds.clip = goSound;
        sounds.Play();

        startRaceText.GetComponent<TextMeshProUGUI>().text = "Go!";
        startRaceText.GetComponent<TextMeshProUGUI>().fontSize = startFontSize;
        startRaceText.GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 1);
    }

    public void RaceStart()
    {
        startRaceText.GetComponent<TextMeshProUGUI>().text = "";

        // Clearing the constraints frees every axis of movement and rotation at once.
        for (int i = 0; i < players.Length; i++)
        {
            players[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
}
