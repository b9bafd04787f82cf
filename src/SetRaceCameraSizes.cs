/*
 * Splits the screen horizontally among the race cameras of the players that PlayerPrefs marks as
 * playing. Start runs four steps in a fixed order: it reads the "P1" to "P4" entries into the
 * active flags, disables the cameras of inactive players, packs the active cameras into
 * playerOrder by player number, then gives each packed camera an equal vertical strip of the
 * viewport. The flags and playerOrder carry state between these steps, so reading the flags has to
 * come first.
 */
using UnityEngine;

public class SetRaceCameraSizes : MonoBehaviour
{
    public GameObject p1Cam;
    public GameObject p2Cam;
    public GameObject p3Cam;
    public GameObject p4Cam;

    [SerializeField]
    private bool p1A;
    [SerializeField]
    private bool p2A;
    [SerializeField]
    private bool p3A;
    [SerializeField]
    private bool p4A;

    [SerializeField]
    private GameObject[] playerOrder;
    [SerializeField]
    private int numberOfPlayers;

    // Start is called before the first frame update
    void Start()
    {
        // Falls back to 4 when the key was never stored.
        numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers", 4);
        playerOrder = new GameObject[4];

        GetActivePlayers();
        TurnOffInactiveCameras();
        DetermineOrder();
        SetCameraSizes();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void GetActivePlayers()
    {
        if (PlayerPrefs.GetString("P1") == "Playing")
            p1A = true;

        if (PlayerPrefs.GetString("P2") == "Playing")
            p2A = true;

        if (PlayerPrefs.GetString("P3") == "Playing")
            p3A = true;

        if (PlayerPrefs.GetString("P4") == "Playing")
            p4A = true;
    }

    private void TurnOffInactiveCameras()
    {
        if(!p1A)
        {
            p1Cam.SetActive(false);
        }

        if (!p2A)
        {
            p2Cam.SetActive(false);
        }

        if (!p3A)
        {
            p3Cam.SetActive(false);
        }

        if (!p4A)
        {
            p4Cam.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the front of playerOrder without gaps and keeps player-number order, placing each
    /// active camera in the first empty slot. With P2 and P4 playing, the result is [p2Cam, p4Cam,
    /// null, null].
    /// </summary>
    private void DetermineOrder()
    {
        if (p1A)
            playerOrder[0] = p1Cam;

        if(p2A)
        {
            if (playerOrder[0] == null)
                playerOrder[0] = p2Cam;
            else
                playerOrder[1] = p2Cam;
        }

        if(p3A)
        {
            if (playerOrder[0] == null)
                playerOrder[0] = p3Cam;
            else if (playerOrder[1] == null)
                playerOrder[1] = p3Cam;
            else
                playerOrder[2] = p3Cam;
        }

        if(p4A)
        {
            if(playerOrder[0] == null)
            {
                playerOrder[0] = p4Cam;
            }
            else if(playerOrder[1] == null)
            {
                playerOrder[1] = p4Cam;
            }
            else if(playerOrder[2] == null)
            {
                playerOrder[2] = p4Cam;
            }
            else
            {
                playerOrder[3] = p4Cam;
            }
        }
    }

    /// <summary>
    /// Expects the first numberOfPlayers slots of playerOrder to hold cameras. With 3 players each
    /// strip is 1/3 wide, and the rects start at x = 0, 0.333 and 0.667, each spanning the full
    /// height.
    /// </summary>
    private void SetCameraSizes()
    {
        float width = 1.0f / numberOfPlayers;

        for (int i = 0; i < numberOfPlayers; i++)
        {
            float newPosition = i * width;
            playerOrder[i].GetComponent<Camera>().rect = new Rect(newPosition, 0, width, 1);
        }
    }
}
