/*
 * Each frame, this reads the active and ready flags from the four player selection components,
 * switches the ready sign, and records in PlayerPrefs which slots are playing. The sign is turned
 * on when at least two players are ready and no active player is still unready, and is turned off
 * in the cases traced at the checks below. While the sign is visible, a pause press from any
 * player starts a half-second coroutine. Once that coroutine sets canStart, PressedStart stores
 * the ready count and loads newScene. Hiding the sign stops the coroutine, so the start is
 * cancelled if the sign goes away within that half second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AllPlayersReadyScript : MonoBehaviour
{
    [Header("Players")]
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;

    [Header("Ready Sign Image"), Space(10)]
    public GameObject readySign;

    [Header("Scene to transition to"), Space(10)]
    public string newScene;

    private bool playerNotReady;
    private int playersReady;

    bool canStart;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("PlayerPref NumberOfPlayers: " + PlayerPrefs.GetInt("NumberOfPlayers"));//number of players
    }

    // Update is called once per frame
    void Update()
    {
        bool p1Active = player1.GetComponent<Player1SelectionScript>().playerActive;
        bool p2Active = player2.GetComponent<Player2SelectionScript>().playerActive;
        bool p3Active = player3.GetComponent<Player3SelectionScript>().playerActive;
        bool p4Active = player4.GetComponent<Player4SelectionScript>().playerActive;

        bool p1Ready = player1.GetComponent<Player1SelectionScript>().playerReady;
        bool p2Ready = player2.GetComponent<Player2SelectionScript>().playerReady;
        bool p3Ready = player3.GetComponent<Player3SelectionScript>().playerReady;
        bool p4Ready = player4.GetComponent<Player4SelectionScript>().playerReady;

        // This reads the sign state left at the end of the previous frame, before the checks
        // further down switch it for this frame.
        if (readySign.activeInHierarchy)
        {
            if (Input.GetButtonDown("P1Pause") || Input.GetButtonDown("P2Pause") || Input.GetButtonDown("P3Pause") || Input.GetButtonDown("P4Pause"))
            {
                StartCoroutine(StartGame());
            }

            if (canStart)
            {
                PressedStart();
            }
        }
        else
        {
            // Cancels any pending StartGame, so a pause press made just before the sign
            // disappeared cannot set canStart afterwards.
            StopAllCoroutines();
            canStart = false;
        }


        //Check if there is any player that is currently active but not ready
        if ((p1Active && !p1Ready) || (p2Active && !p2Ready) || (p3Active && !p3Ready) || (p4Active && !p4Ready))
        {
            playerNotReady = true;
        }//Otherwise, if any player is not active, no active player is waiting to get ready
        else if (!p1Active || !p2Active || !p3Active || !p4Active)
            playerNotReady = false;

        //Check to see if all players are ready
        if (p1Ready & p2Ready & p3Ready & p4Ready)
            playerNotReady = false;


        // Example: P1 and P2 are ready and P3 and P4 are inactive, so playerNotReady is false. The
        // sign is hidden here and then turned back on by the block below in the same frame. With
        // only P1 ready, it stays hidden.
        if (!(playerNotReady) & p1Ready)
        {
            readySign.SetActive(false);
        }

        //Keep track of how many players are ready
        playersReady = 0;
        if (p1Ready)
        {
            playersReady++;
            PlayerPrefs.SetString("P1", "Playing");
        }
        else
            PlayerPrefs.SetString("P1", "Not Playing");

        if (p2Ready)
        {
            playersReady++;
            PlayerPrefs.SetString("P2", "Playing");
        }
        else
            PlayerPrefs.SetString("P2", "Not Playing");

        if (p3Ready)
        {
            playersReady++;
            PlayerPrefs.SetString("P3", "Playing");
        }
        else
            PlayerPrefs.SetString("P3", "Not Playing");

        if (p4Ready)
        {
            playersReady++;
            PlayerPrefs.SetString("P4", "Playing");
        }
        else
            PlayerPrefs.SetString("P4", "Not Playing");

        if (playersReady >= 2)
        {
            if (!(playerNotReady) &&!(readySign.activeInHierarchy))
            {
                readySign.SetActive(true);
            }
            else if (playerNotReady)
            {
                readySign.SetActive(false);
            }
        }
    }

    public void PressedStart()
    {
        // GameManagerScript reads this count in its Start, along with the P1 to P4 strings written
        // in Update.
        PlayerPrefs.SetInt("NumberOfPlayers", playersReady);
        SceneManager.LoadScene(newScene);
    }

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(0.5f);

        canStart = true;
    }
}
