/*
 * Tracks the order in which up to four players are eliminated and announces the winner. Start
 * reads the PlayerPrefs written by the ready screen and disables each player and UI marked "Not
 * Playing". Update fills firstLoss, secondLoss and thirdLoss one stage per frame from each
 * controller's lost flag, identifying players by the string form of playerValue. The two-player
 * winner is chosen in the first stage and the three-player winner in the second; otherwise
 * CheckWinner picks whoever is in none of the three loss slots. Once winner is set, Update shows
 * the winner text in that player's colours and records a played game with UnlockSaveManager.
 */
using UnityEngine;
using TMPro;

public class GameManagerScript : MonoBehaviour
{
    [Header("Players")]
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;

    public GameObject p1UI;
    public GameObject p2UI;
    public GameObject p3UI;
    public GameObject p4UI;

    /// <summary>
    /// Read from PlayerPrefs in Start. Only the values 2 and 3 change where the winner is decided;
    /// any other value leaves it to CheckWinner.
    /// </summary>
    public int numberOfPlayers;

    /// <summary>
    /// Each slot holds a player's playerValue as a string. The code treats an empty string as a
    /// slot not yet filled, and Update uses that to pick which stage runs.
    /// </summary>
    [Header("Winner and loser order"), Space(10)]
    public string firstLoss;
    public string secondLoss;
    public string thirdLoss;
    public string winner;

    [Header("Winner text"), Space(10)]
    public GameObject winnerText;

    public GameObject eventSystem;

    // Start is called before the first frame update
    void Start()
    {
        // Falls back to 4 when the key has never been saved.
        numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers", 4);

        // A missing key returns an empty string rather than "Not Playing", so that player stays
        // enabled.
        if (PlayerPrefs.GetString("P1") == "Not Playing")
        {
            // The player object itself is disabled, and the winner checks below test
            // activeInHierarchy. This removes absent players from the choice of winner.
            p1.SetActive(false);
            p1UI.SetActive(false);
        }
        if (PlayerPrefs.GetString("P2") == "Not Playing")
        {
            p2.SetActive(false);
            p2UI.SetActive(false);
        }
        if (PlayerPrefs.GetString("P3") == "Not Playing")
        {
            p3.SetActive(false);
            p3UI.SetActive(false);
        }
        if (PlayerPrefs.GetString("P4") == "Not Playing")
        {
            p4.SetActive(false);
            p4UI.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Find who lost first, second, and third if those losses haven't been found yet
        if(firstLoss == "")
        {
            // Only one stage runs per frame, so the next stage starts on the frame after a slot is
            // filled.
            CheckFirstPlayerLost();
        }
        else if(secondLoss == "")
        {
            // Later stages keep running after a two- or three-player winner has been named. Only
            // the three-player block in the second stage and CheckWinner write winner after the
            // first stage.
            CheckSecondPlayerLost();
        }
        else if(thirdLoss == "")
        {
            CheckThirdPlayerLost();
        }
        else//Find the winner if all three players have lost
        {
            CheckWinner();
        }

        //Show the winner text once a winner is known
        if (winner != "" && !winnerText.activeSelf && !GetComponent<UnlockSaveManager>().unlockPanel.activeSelf)
        {
            // The condition requires the text to be hidden, so this block runs each time the text
            // goes from hidden to shown. Because the check below hides the text while the unlock
            // panel is open, closing that panel shows it again and calls AddGamePlayed again.
            winnerText.SetActive(true);
            winnerText.GetComponent<TextMeshProUGUI>().text = "Player " + winner + " wins!";

            //Update Event System
            eventSystem.SetActive(false);
            eventSystem.SetActive(true);

            //Color the text with the winner's materials
            if (winner == p1.GetComponent<Player1Controller>().playerValue)
            {
                // The face colour comes from the winner's own material and the outline from its
                // first child's material. Each player object therefore needs a Renderer and a
                // first child that also has one.
                winnerText.GetComponent<TextMeshProUGUI>().faceColor = p1.GetComponent<Renderer>().material.color;
                winnerText.GetComponent<TextMeshProUGUI>().outlineColor = p1.transform.GetChild(0).GetComponent<Renderer>().material.color;
            }
            // These checks are not chained with else. If more than one player's value matched, the
            // last match's colours would be kept.
            if(winner == p2.GetComponent<Player2Controller>().playerValue.ToString())
            {
                winnerText.GetComponent<TextMeshProUGUI>().faceColor = p2.GetComponent<Renderer>().material.color;
                winnerText.GetComponent<TextMeshProUGUI>().outlineColor = p2.transform.GetChild(0).GetComponent<Renderer>().material.color;
            }
            if(winner == p3.GetComponent<Player3Controller>().playerValue.ToString())
            {
                winnerText.GetComponent<TextMeshProUGUI>().faceColor = p3.GetComponent<Renderer>().material.color;
                winnerText.GetComponent<TextMeshProUGUI>().outlineColor = p3.transform.GetChild(0).GetComponent<Renderer>().material.color;
            }
            if(winner == p4.GetComponent<Player4Controller>().playerValue.ToString())
            {
                winnerText.GetComponent<TextMeshProUGUI>().faceColor = p4.GetComponent<Renderer>().material.color;
                winnerText.GetComponent<TextMeshProUGUI>().outlineColor = p4.transform.GetChild(0).GetComponent<Renderer>().material.color;
            }

            GetComponent<UnlockSaveManager>().AddGamePlayed();
        }

        if(GetComponent<UnlockSaveManager>().unlockPanel.activeSelf && winner != "")
        {
            // While the unlock panel is up the winner text is hidden; the block above shows it
            // again once the panel closes.
            winnerText.SetActive(false);
        }

    }

    /// <summary>
    /// Fills firstLoss with the first player, in P1 to P4 order, whose lost flag is set. The
    /// empty-slot test on each check means that if two players lose in the same frame, the
    /// lower-numbered one is recorded. With two players, this stage also names the winner.
    /// </summary>
    void CheckFirstPlayerLost()
    {
        //First Lost
        if (firstLoss == "" && p1.GetComponent<Player1Controller>().lost)
        {
            // Player1Controller's playerValue is stored as it is, while the other three
            // controllers' values go through ToString.
            firstLoss = p1.GetComponent<Player1Controller>().playerValue;
        }

        if (firstLoss == "" && p2.GetComponent<Player2Controller>().lost)
        {
            firstLoss = p2.GetComponent<Player2Controller>().playerValue.ToString();
        }

        if (firstLoss == "" && p3.GetComponent<Player3Controller>().lost)
        {
            firstLoss = p3.GetComponent<Player3Controller>().playerValue.ToString();
        }

        if (firstLoss == "" && p4.GetComponent<Player4Controller>().lost)
        {
            firstLoss = p4.GetComponent<Player4Controller>().playerValue.ToString();
        }


        //Winner determination with only 2 players in play
        if (numberOfPlayers == 2)
        {
            // The winner is any other player still active. The checks are not exclusive, so if
            // several were active, the highest-numbered one would be kept. Example: P1 loses first
            // and P3 is the only other active player, so winner becomes P3's value.
            if(firstLoss == p1.GetComponent<Player1Controller>().playerValue)
            {
                if(p2.activeInHierarchy)
                    winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                if (p3.activeInHierarchy)
                    winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                if (p4.activeInHierarchy)
                    winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
            }

            if(firstLoss == p2.GetComponent<Player2Controller>().playerValue.ToString())
            {
                if (p1.activeInHierarchy)
                    winner = p1.GetComponent<Player1Controller>().playerValue;
                if (p3.activeInHierarchy)
                    winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                if (p4.activeInHierarchy)
                    winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
            }

            if(firstLoss == p3.GetComponent<Player3Controller>().playerValue.ToString())
            {
                if (p1.activeInHierarchy)
                    winner = p1.GetComponent<Player1Controller>().playerValue;
                if (p2.activeInHierarchy)
                    winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                if (p4.activeInHierarchy)
                    winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
            }
            
            if(firstLoss == p4.GetComponent<Player4Controller>().playerValue.ToString())
            {
                if (p1.activeInHierarchy)
                    winner = p1.GetComponent<Player1Controller>().playerValue;
                if (p2.activeInHierarchy)
                    winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                if (p3.activeInHierarchy)
                    winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
            }
        }
    }

    /// <summary>
    /// Fills secondLoss with the first player, in P1 to P4 order, whose lost flag is set and who is
    /// not already in firstLoss. The flags are read again every frame, so if the first loser's flag
    /// is still set, the firstLoss test stops that player from being counted twice. With three
    /// players, this stage also names the winner.
    /// </summary>
    void CheckSecondPlayerLost()
    {
        //Second Lost
        if (secondLoss == "" && p1.GetComponent<Player1Controller>().lost)
        {
            if (firstLoss != p1.GetComponent<Player1Controller>().playerValue)
            {
                secondLoss = p1.GetComponent<Player1Controller>().playerValue;
            }
        }

        if (secondLoss == "" && p2.GetComponent<Player2Controller>().lost)
        {
            if (firstLoss != p2.GetComponent<Player2Controller>().playerValue.ToString())
            {
                secondLoss = p2.GetComponent<Player2Controller>().playerValue.ToString();
            }
        }

        if (secondLoss == "" && p3.GetComponent<Player3Controller>().lost)
        {
            if (firstLoss != p3.GetComponent<Player3Controller>().playerValue.ToString())
            {
                secondLoss = p3.GetComponent<Player3Controller>().playerValue.ToString();
            }
        }

        if (secondLoss == "" && p4.GetComponent<Player4Controller>().lost)
        {
            if (firstLoss != p4.GetComponent<Player4Controller>().playerValue.ToString())
            {
                secondLoss = p4.GetComponent<Player4Controller>().playerValue.ToString();
            }
        }


        //Winner determination with only 3 players in play
        if (numberOfPlayers == 3)
        {
            // For each pair of loss slots, the winner is the active player in neither slot. If
            // more than one qualifies, the last check in order wins.
            if(firstLoss == p1.GetComponent<Player1Controller>().playerValue)
            {
                if (secondLoss == p2.GetComponent<Player2Controller>().playerValue.ToString())
                {
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p3.GetComponent<Player3Controller>().playerValue.ToString())
                {
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p4.GetComponent<Player4Controller>().playerValue.ToString())
                {
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                }
            }

            // Example: P4 is not playing, P2 loses first and P1 loses second. This block's first
            // branch sets winner to P3, which is active, and skips P4, which is inactive.
            if(firstLoss == p2.GetComponent<Player2Controller>().playerValue.ToString())
            {
                if (secondLoss == p1.GetComponent<Player1Controller>().playerValue)
                {
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p3.GetComponent<Player3Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p4.GetComponent<Player4Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                }
            }

            if(firstLoss == p3.GetComponent<Player3Controller>().playerValue.ToString())
            {
                if (secondLoss == p1.GetComponent<Player1Controller>().playerValue)
                {
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p2.GetComponent<Player2Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p4.activeInHierarchy)
                        winner = p4.GetComponent<Player4Controller>().playerValue.ToString();
                }
                if (secondLoss == p4.GetComponent<Player4Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                }
            }

            if(firstLoss == p4.GetComponent<Player4Controller>().playerValue.ToString())
            {
                if (secondLoss == p1.GetComponent<Player1Controller>().playerValue)
                {
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                }
                if (secondLoss == p2.GetComponent<Player2Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p3.activeInHierarchy)
                        winner = p3.GetComponent<Player3Controller>().playerValue.ToString();
                }
                if (secondLoss == p3.GetComponent<Player3Controller>().playerValue.ToString())
                {
                    if (p1.activeInHierarchy)
                        winner = p1.GetComponent<Player1Controller>().playerValue;
                    if (p2.activeInHierarchy)
                        winner = p2.GetComponent<Player2Controller>().playerValue.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Fills thirdLoss with the first player, in P1 to P4 order, who has lost and is in neither
    /// earlier slot. This stage names no winner; CheckWinner does that from the next frame on.
    /// </summary>
    void CheckThirdPlayerLost()
    {
        //Third Lost
        if (thirdLoss == "" && p1.GetComponent<Player1Controller>().lost)
        {
            if (firstLoss != p1.GetComponent<Player1Controller>().playerValue)
            {
                if (secondLoss != p1.GetComponent<Player1Controller>().playerValue)
                {
                    thirdLoss = p1.GetComponent<Player1Controller>().playerValue;
                }
            }
        }

        if (thirdLoss == "" && p2.GetComponent<Player2Controller>().lost)
        {
            if (firstLoss != p2.GetComponent<Player2Controller>().playerValue.ToString() &&
                secondLoss != p2.GetComponent<Player2Controller>().playerValue.ToString())
            {
                thirdLoss = p2.GetComponent<Player2Controller>().playerValue.ToString();
            }
        }

        if (thirdLoss == "" && p3.GetComponent<Player3Controller>().lost)
        {
            if (firstLoss != p3.GetComponent<Player3Controller>().playerValue.ToString() &&
                secondLoss != p3.GetComponent<Player3Controller>().playerValue.ToString())
            {
                thirdLoss = p3.GetComponent<Player3Controller>().playerValue.ToString();
            }
        }

        if (thirdLoss == "" && p4.GetComponent<Player4Controller>().lost)
        {
            if (firstLoss != p4.GetComponent<Player4Controller>().playerValue.ToString() &&
                secondLoss != p4.GetComponent<Player4Controller>().playerValue.ToString())
            {
                thirdLoss = p4.GetComponent<Player4Controller>().playerValue.ToString();
            }
        }
    }

    /// <summary>
    /// Picks a number from 1 to 4 that appears in none of the three loss slots. The checks are not
    /// exclusive, so if several are missing, the highest one wins. Example: losses "2", "4" and "1"
    /// leave only "3". Unlike the other stages, this compares against the literals "1" to "4"
    /// rather than each controller's playerValue.
    /// </summary>
    void CheckWinner()
    {
        if (firstLoss != "1" && secondLoss != "1" && thirdLoss != "1")
        {
            winner = "1";
        }

        if (firstLoss != "2" && secondLoss != "2" && thirdLoss != "2")
        {
            winner = "2";
        }

        if (firstLoss != "3" && secondLoss != "3" && thirdLoss != "3")
        {
            winner = "3";
        }

        if (firstLoss != "4" && secondLoss != "4" && thirdLoss != "4")
        {
            winner = "4";
        }
    }
}
