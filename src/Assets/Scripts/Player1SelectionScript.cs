/*
 * Runs player one's customization menu. It is a grid of left and right arrow buttons for primary
 * skin, secondary skin, primary color and secondary color, with an accept row and a back row below
 * them. Update reads the P1 inputs each frame, and a shared timer throttles them: every accepted
 * action resets it to zero, so a held input repeats no faster than timeBetweenInputs.
 * ChangeSelection moves the xPos/yPos cursor and ChooseNewButton maps it to a highlighted Image,
 * while ChangeColor steps the value for the current row and applies it to the preview ball. The
 * menu moves between inactive, active and ready states by toggling three containers, and Accept
 * writes the four indices to PlayerPrefs under P1 keys.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Player1SelectionScript : MonoBehaviour
{
    [Header("Player Objects")]
    [Tooltip("Player parts that change with material colors")]
    public GameObject playerBallPreview;
    /// <summary>
    /// Stripe part of the preview ball: it takes the secondary skin mesh and material, and its
    /// MeshRenderer is switched off while the secondary skin index is 0.
    /// </summary>
    public GameObject playerBallStripePreview;

    [Space(10)]
    [Header("Input timer")]
    [Tooltip("Minimum time before next input")]
    public float timeBetweenInputs;
    /// <summary>
    /// Seconds since the last accepted input. Each action is gated on timer &gt; timeBetweenInputs
    /// and then resets it to 0; Update adds deltaTime once per frame at its end.
    /// </summary>
    private float timer;

    [Space(10)]
    [Header("Button Images")]
    public Image primaryColorRight;
    public Image primaryColorLeft;
    public Image secondaryColorRight;
    public Image secondaryColorLeft;
    public Image primarySkinRight;
    public Image primarySkinLeft;
    public Image secondarySkinRight;
    public Image secondarySkinLeft;
    public Image acceptButtonImage;
    public Image backButtonImage;
    public Button acceptButton;
    public Button backButton;
    /// <summary>
    /// Image currently highlighted. ChooseNewButton, Accept and Back restore its color to
    /// normalColor before pointing it elsewhere, so it must always match the xPos/yPos cursor.
    /// </summary>
    private Image selected;

    /// <summary>
    /// Cursor column: 1 is a left arrow and 2 is a right arrow. On rows 0 and 1 both columns pick
    /// the same button.
    /// </summary>
    private int xPos;
    /// <summary>
    /// Cursor row: 5 primary skin, 4 secondary skin, 3 primary color, 2 secondary color, 1 accept,
    /// 0 back. Pushing up raises the value, so the skin rows sit at the top.
    /// </summary>
    private int yPos;

    [Space(10)]
    [Header("Material arrays")]
    [Tooltip("Arrays that hold the materials and meshes for the buttons to relate to.\nRight increases array index, left decreases")]
    public int primaryIndex;
    public int secondaryIndex;
    /// <summary>
    /// One array serves both color rows; primaryIndex and secondaryIndex each index into it.
    /// </summary>
    public Material[] materials;

    [Space(10)]
    [Header("3D Model arrays")]
    [Tooltip("These are the meshes for the 3d models used")]
    public int primarySkinIndex;
    public int secondarySkinIndex;
    /// <summary>
    /// Shows secondarySkinIndex + 1, so index 0 displays "1".
    /// </summary>
    public GameObject secondarySkinText;
    public Mesh[] primarySkins;
    public Mesh[] secondarySkins;

    [Space(10)]
    [Header("Preview boxes for colors")]
    public Image primaryColorBox;
    public Image secondaryColorBox;

    [Space(10)]
    [Header("Menu Containers")]
    [Tooltip("Containers hold the current menu selected")]
    public bool playerActive;
    /// <summary>
    /// Together these give three states: inactive (both false), editing (active true, ready false),
    /// and ready (ready true). Accept sets ready without clearing active.
    /// </summary>
    public bool playerReady;
    public GameObject playerActiveContainer;
    public GameObject playerInactiveContainer;
    public GameObject playerReadyContainer;

    [Space(10)]
    [Header("Colors")]
    [Tooltip("Colors for buttons when not selected, selected and pressed")]
    public Color normalColor;
    public Color highlightedColor;
    public Color clickedColor;
    /// <summary>
    /// Set when ChangeColor handles an arrow press and cleared by ChooseNewButton. While set,
    /// Update tints the selected button with clickedColor until the timer passes timeBetweenInputs.
    /// </summary>
    private bool buttonPressed;

    [Space(10)]
    [Header("Max values for arrays")]
    public int primarySkinIndexMax;
    public int secondarySkinIndexMax;
    public int primaryColorIndexMax;
    public int secondaryColorIndexMax;

    [Space(10)]
    [Header("Save Data Manager")]
    public GameObject saveDataManager;

    [Space(10)]
    [Header("Hold to go back button image")]
    public Image holdBToGoBack;

    void Awake()
    {
        
    }

    void Start()
    {
        
        // Retrieve the accessibly unlocked options
        primarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimarySkins;
        secondarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondarySkins;
        primaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimaryColors;
        secondaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondaryColors;

        // Initially the selected button is the primary skin, so set it to Right
        selected = primarySkinRight;
        // Cell (2,5) is the cell ChooseNewButton maps to primarySkinRight, which keeps the cursor
        // and selected in agreement from the first frame.
        xPos = 2;
        yPos = 5;
        primarySkinRight.GetComponent<Image>().color = highlightedColor;

        // Set all buttons to color of unselected
        primarySkinLeft.GetComponent<Image>().color = normalColor;
        secondarySkinRight.GetComponent<Image>().color = normalColor;
        secondarySkinLeft.GetComponent<Image>().color = normalColor;
        primaryColorRight.GetComponent<Image>().color = normalColor;
        primaryColorLeft.GetComponent<Image>().color = normalColor;
        secondaryColorRight.GetComponent<Image>().color = normalColor;
        secondaryColorLeft.GetComponent<Image>().color = normalColor;
        acceptButtonImage.GetComponent<Image>().color = normalColor;
        backButtonImage.GetComponent<Image>().color = normalColor;

        // Set the initial color for boxes
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;

        // Set player inactive at the start
        playerActive = false;
        // With both false, only submit (to activate) and held cancel (to return to title) have any
        // effect until the player activates.
        playerReady = false;

        // Set initial text
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";

        // Set PlayerPrefs to be equal to initial indices
        PlayerPrefs.SetInt("P1PrimarySkinIndex", primarySkinIndex);
        // Stores the starting indices under the P1 keys, so they hold this player's initial choice
        // even if Accept never runs.
        PlayerPrefs.SetInt("P1SecondarySkinIndex", secondarySkinIndex);
        PlayerPrefs.SetInt("P1PrimaryColorIndex", primaryIndex);
        PlayerPrefs.SetInt("P1SecondaryColorIndex", secondaryIndex);

    }

    void Update()
    {
        // Make the selected colors beat
        if (yPos >= 2)
        {
            // Pulse scale is |sin(2t)|/3 + 0.8, which ranges from 0.8 to about 1.13. For example,
            // at t ≈ 0.785 s, sin(1.57) ≈ 1 and the scale is about 1.13. It applies only on the
            // arrow rows (yPos of 2 or more).
            selected.gameObject.transform.localScale = new Vector3(Mathf.Abs(Mathf.Sin(Time.time * 2f)) / 3f + 0.8f, Mathf.Abs(Mathf.Sin(Time.time * 2f)) / 3f + 0.8f, 1f);
        }

        // Change color when button is pressed (Always clicked color at first, then switches back to hightlighted)
        if (buttonPressed)
        {
            // The press reset the timer, so clickedColor shows for about timeBetweenInputs
            // seconds. After that, highlightedColor is written every frame until ChooseNewButton
            // clears the flag.
            selected.GetComponent<Image>().color = clickedColor;
            if (timer > timeBetweenInputs)
            {
                selected.GetComponent<Image>().color = highlightedColor;
            }
        }

        // Activating the player
        if (Input.GetButton("P1Submit") && !playerActive && timer > timeBetweenInputs)
        {
            // Because timer is reset here, the later timer-gated submit checks in this frame fail
            // while timeBetweenInputs is not negative. One press therefore does not also accept or
            // step a value.
            playerActive = true;
            playerActiveContainer.SetActive(true);
            playerInactiveContainer.SetActive(false);
            timer = 0;
        }

        // Cancel (BackSpace) for going a way a screen
        if (Input.GetButton("P1Cancel") && timer > timeBetweenInputs)
        {
            // Cancel steps back one state: editing goes to inactive, and ready goes to editing. In
            // the inactive state neither branch runs, but the timer still resets.
            if (playerActive && !playerReady)
            {
                playerActive = false;
                playerActiveContainer.SetActive(false);
                playerInactiveContainer.SetActive(true);
            }
            else if (playerReady)
            {
                playerReady = false;
                playerActiveContainer.SetActive(true);
                playerReadyContainer.SetActive(false);
            }
            timer = 0;
        }

        // Hold cancel to go back to the title screen
        if (Input.GetButton("P1Cancel") && !playerActive && !playerReady)
        {
            // fillPerSecond / 100 adds 0.5 per second, so about 2 seconds of holding reaches 1 and
            // loads the title. This check is not timer-gated and reads playerActive after the
            // block above, so filling begins in the same frame cancel deactivates the player.
            float fillPerSecond = 50f;
            holdBToGoBack.GetComponent<Image>().fillAmount += Time.deltaTime * (fillPerSecond / 100);
            if (holdBToGoBack.GetComponent<Image>().fillAmount >= 1f)
            {
                SceneManager.LoadScene("Title Screen");
            }
        }
        // Set fill amount to 0 for back to title
        if (Input.GetButtonUp("P1Cancel") && !playerActive && !playerReady)
        {
            // Releasing cancel empties the fill, so progress is not kept across separate holds.
            holdBToGoBack.GetComponent<Image>().fillAmount = 0f;
        }

        // The back and accept buttons respond to the submit button
        if (yPos == 1 && Input.GetButton("P1Submit") && playerActive && timer > timeBetweenInputs)
        {
            // Accept only acts while playerActive is true, which this condition also requires.
            selected.GetComponent<Image>().color = clickedColor;
            Accept();
        }
        if (Input.GetButton("P1Pause") && playerActive && timer > timeBetweenInputs)
        {
            // Pause accepts from any row. Because playerActive stays true when ready, pausing
            // again re-runs Accept and re-saves.
            Accept();
        }
        if (yPos == 0 && Input.GetButton("P1Submit") && timer > timeBetweenInputs)
        {
            // Not gated on playerActive here, but Back does nothing unless the player is active.
            Back();
        }
        if (playerActive && !playerReady)
        {
            // ChangeSelection runs first and resets the timer on a move. So with the cursor on a
            // left arrow, the first push right only moves it to the right arrow, and the next push
            // after the delay steps the value.
            ChangeSelection();
            ChangeColor();
        }

        // The timer advances after every check, so a reset made this frame gives a full
        // timeBetweenInputs wait.
        timer += Time.deltaTime;
    }

    /// <summary>
    /// Uses a 0.75 axis threshold. Right sets column 2 and left sets column 1. Vertical moves one
    /// row per accepted input, bounded to 0..5. Each move resets the timer and calls
    /// ChooseNewButton to repaint.
    /// </summary>
    void ChangeSelection()
    {
        // Up and down menu options
        if (Input.GetAxis("P1Horizontal") > 0.75f && timer > timeBetweenInputs && xPos != 2)
        {
            xPos = 2;
            timer = 0;
            ChooseNewButton();
        }
        if (Input.GetAxis("P1Horizontal") < -0.75f && timer > timeBetweenInputs && xPos == 2)
        {
            xPos = 1;
            timer = 0;
            ChooseNewButton();
        }
        if (Input.GetAxis("P1Vertical") > 0.75f && timer > timeBetweenInputs && yPos != 5)
        {
            yPos++;
            timer = 0;
            ChooseNewButton();
        }
        if (Input.GetAxis("P1Vertical") < -0.75f && timer > timeBetweenInputs && yPos != 0)
        {
            yPos--;
            timer = 0;
            ChooseNewButton();
        }
    }

    /// <summary>
    /// Steps the current row's index: the right column increments and the left decrements. Submit
    /// on an arrow acts like pushing toward it. On rows 0 and 1 only buttonPressed is set, since
    /// Update handles those rows.
    /// </summary>
    void ChangeColor()
    {
        // Change color when selected changes
        if (Input.GetAxis("P1Horizontal") > 0.75f || Input.GetButton("P1Submit"))
        {
            if (timer > timeBetweenInputs && xPos == 2)
            {
                buttonPressed = true;
                if (yPos == 5)
                {
                    timer = 0;
                    primarySkinIndex++;
                    // Increments clamp to the unlocked maximum. For example, with
                    // primarySkinIndexMax 3 and index 3, ++ gives 4, which is reset to 3, so
                    // further presses hold at 3.
                    if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
                    {
                        primarySkinIndex = primarySkinIndexMax;
                    }
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
                }
                if (yPos == 4)
                {
                    timer = 0;
                    secondarySkinIndex++;
                    if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
                    {
                        secondarySkinIndex = secondarySkinIndexMax;
                    }
                    secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";
                    playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
                    // Index 0 hides the stripe renderer, so the first secondary skin shows no
                    // stripe.
                    if(secondarySkinIndex == 0)
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
                    }
                    else
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                if (yPos == 3)
                {
                    timer = 0;
                    primaryIndex++;
                    if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
                    {
                        primaryIndex = primaryColorIndexMax;
                    }
                    // Color rows assign the whole material from the shared array; the preview box
                    // then copies that material's color.
                    playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
                    primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
                }
                if(yPos == 2)
                {
                    timer = 0;
                    secondaryIndex++;
                    if(secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
                    {
                        secondaryIndex = secondaryColorIndexMax;
                    }
                    playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];
                    secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
                }
                
            }
            
        }
        // Mirror of the branch above for the left column. Decrements stop at 0, so a press at 0
        // leaves the index at 0.
        if (Input.GetAxis("P1Horizontal") < -0.75f || Input.GetButton("P1Submit"))
        {

            if (timer > timeBetweenInputs && xPos == 1)
            {
                buttonPressed = true;
                if (yPos == 5)
                {
                    timer = 0;
                    primarySkinIndex--;
                    if (primarySkinIndex <= 0)
                    {
                        primarySkinIndex = 0;
                    }
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
                }
                if (yPos == 4)
                {
                    timer = 0;
                    secondarySkinIndex--;
                    if (secondarySkinIndex <= 0)
                    {
                        secondarySkinIndex = 0;
                    }
                    secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";
                    playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
                    if (secondarySkinIndex == 0)
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
                    }
                    else
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                if (yPos == 3)
                {
                    timer = 0;
                    primaryIndex--;
                    if (primaryIndex <= 0)
                    {
                        primaryIndex = 0;
                    }
                    playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
                    primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
                }
                if (yPos == 2)
                {
                    timer = 0;
                    secondaryIndex--;
                    if (secondaryIndex <= 0)
                    {
                        secondaryIndex = 0;
                    }
                    playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];
                    secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
                }
            }

        }
    }

    /// <summary>
    /// Clears buttonPressed so the clicked tint does not carry over to the new button. Resets the
    /// previous arrow's pulse scale to 1; accept and back are not pulsed and are skipped. Each
    /// matching branch un-highlights the old selection before highlighting the new one.
    /// </summary>
    void ChooseNewButton()
    {
        // Change buttons and their colors
        buttonPressed = false;
        if (selected != acceptButtonImage && selected != backButtonImage)
        {
            selected.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        if (xPos == 1 && yPos == 5) //Primary Skin Left
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primarySkinLeft;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 5) //Primary Skin Right
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 4) //Secondary Skin Left
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondarySkinLeft;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 4) // Secondary Skin Right
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 3) // Primary Color Left
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primaryColorLeft;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 3) // Primary Color Right
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primaryColorRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 2) // Secondary Color Left
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondaryColorLeft;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 2) // Secondary Color Right
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondaryColorRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }

        // Accept and Cancel button
        if (xPos == 1 || xPos == 2)
        {
            if (yPos == 1)
            {
                selected.GetComponent<Image>().color = normalColor;
                selected = acceptButtonImage;
                selected.GetComponent<Image>().color = highlightedColor;
            }
        }
        if (xPos == 1 || xPos == 2)
        {
            if (yPos == 0)
            {
                selected.GetComponent<Image>().color = normalColor;
                selected = backButtonImage;
                selected.GetComponent<Image>().color = highlightedColor;
            }
        }
    }

    /// <summary>
    /// Moves to ready and saves the current indices. The cursor returns to the primary skin right
    /// arrow so editing resumes from the top after cancel or UnReady.
    /// </summary>
    void Accept()
    {
        //Accepting menu and saving data
        if (playerActive)
        {
            playerReady = true;
            playerActiveContainer.SetActive(false);
            playerReadyContainer.SetActive(true);
            selected.GetComponent<Image>().color = normalColor;
            // Reset selection for unready
            selected = primarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
            xPos = 2;
            yPos = 5;
            timer = 0;

            // Save data to PlayerPrefs
            PlayerPrefs.SetInt("P1PrimarySkinIndex", primarySkinIndex);
            PlayerPrefs.SetInt("P1SecondarySkinIndex", secondarySkinIndex);
            PlayerPrefs.SetInt("P1PrimaryColorIndex", primaryIndex);
            PlayerPrefs.SetInt("P1SecondaryColorIndex", secondaryIndex);
        }
    }

    /// <summary>
    /// Returns to inactive and resets the cursor the same way as Accept, but saves nothing.
    /// </summary>
    void Back()
    {
        // Back to player inactive menu
        if (playerActive)
        {
            playerActive = false;
            playerActiveContainer.SetActive(false);
            playerInactiveContainer.SetActive(true);
            selected.GetComponent<Image>().color = normalColor;
            selected = primarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
            xPos = 2;
            yPos = 5;
            timer = 0;
        }
    }

    // These are called via button presses

    public void PlayerActivate()
    {
        //Player Activated
        playerActive = true;
        // Unlike the P1Submit path in Update, this neither checks the current state nor resets the
        // timer.
        playerActiveContainer.SetActive(true);
        playerInactiveContainer.SetActive(false);
    }
    // Changes the index of model meshes while keeping within bounds
    public void PrimarySkinIndexIncrease()
    {
        // Same clamp as the right-arrow primary skin step in ChangeColor, without the timer gate
        // or the buttonPressed tint.
        primarySkinIndex++;
        if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
        {
            primarySkinIndex = primarySkinIndexMax;
        }
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    /// <summary>
    /// Mirrors the left-arrow primary skin step; at 0 further calls keep the index at 0.
    /// </summary>
    public void PrimarySkinIndexDecrease()
    {
        primarySkinIndex--;
        if (primarySkinIndex <= 0)
        {
            primarySkinIndex = 0;
        }
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    /// <summary>
    /// Stripe visibility is decided from the incremented value before clamping. From any index of 0
    /// or more it is at least 1, so this path enables the stripe.
    /// </summary>
    public void SecondarySkinIndexIncrease()
    {
        secondarySkinIndex++;
        if (secondarySkinIndex == 0)
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
        }
        if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
        {
            secondarySkinIndex = secondarySkinIndexMax;
        }
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";
        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    /// <summary>
    /// Hides the stripe when the new value is 0 or below, which matches what the clamp to 0
    /// displays.
    /// </summary>
    public void SecondarySkinIndexDecrease()
    {
        secondarySkinIndex--;
        if (secondarySkinIndex <= 0)
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
        }
        if (secondarySkinIndex <= 0)
        {
            secondarySkinIndex = 0;
        }
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";
        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    // Change the material to the indexed material while keeping with bounds
    public void PrimaryColorIndexIncrease()
    {
        // These color methods copy only the material's color onto the preview's existing material,
        // whereas ChangeColor swaps the whole material.
        primaryIndex++;
        if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
        {
            primaryIndex = primaryColorIndexMax;
        }
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    /// <summary>
    /// Lower bound is 0, as in the left-arrow branch of ChangeColor.
    /// </summary>
    public void PrimaryColorIndexDecrease()
    {
        primaryIndex--;
        if (primaryIndex <= 0)
        {
            primaryIndex = 0;
        }
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    /// <summary>
    /// Uses secondaryColorIndexMax with the same shared materials array as the primary color.
    /// </summary>
    public void SecondaryColorIndexIncrease()
    {
        secondaryIndex++;
        if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
        {
            secondaryIndex = secondaryColorIndexMax;
        }
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    public void SecondaryColorIndexDecrease()
    {
        secondaryIndex--;
        if (secondaryIndex <= 0)
        {
            secondaryIndex = 0;
        }
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    // Accept and back buttons
    public void PressedAccept()
    {
        // Accept and Back each do nothing unless playerActive is true.
        Accept();
    }
    public void PressedBack()
    {
        Back();
    }
    /// <summary>
    /// Returns to editing without touching the saved PlayerPrefs or the timer.
    /// </summary>
    public void UnReady()
    {
        playerReady = false;
        playerActiveContainer.SetActive(true);
        playerReadyContainer.SetActive(false);
    }
    /// <summary>
    /// Loads by scene name, so the name must match a scene included in the build.
    /// </summary>
    public void GoToTitle()
    {
        SceneManager.LoadScene("Title Screen");
    }
}
