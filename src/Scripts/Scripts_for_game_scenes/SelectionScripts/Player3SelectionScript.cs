/*
 * Lets player 3 pick a ball mesh, a stripe mesh and two colors with controller input, preview them
 * on a 3D model, and store the chosen indices in PlayerPrefs under "P3..." keys. Start reads the
 * unlock limits from UnlockSaveManager, highlights the first button and writes the starting
 * indices. Update moves the player through inactive, active and ready states and, while active,
 * calls ChangeSelection to move a cursor over a grid of buttons and ChangeColor to step the index
 * that the cursor's row controls. Every input shares one timer, so only one action is taken per
 * timeBetweenInputs interval. The public methods repeat the same steps without the timer gate.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Script to control how the player selects their ball type and colors, and uploading it to the game to take with the next scene.
/// </summary>
public class Player3SelectionScript : MonoBehaviour
{
    [Tooltip("Player parts that change with material colors")]
    [Header("Player Objects")]
    public GameObject playerBallPreview;
    public GameObject playerBallStripePreview;

    /// <summary>
    /// Every input branch requires timer to exceed this value and resets timer to 0, so holding a
    /// stick or button repeats the action once per interval.
    /// </summary>
    [Tooltip("Minimum time before next input")]
    [Space (10f)]
    [Header("Input timer")]
    public float timeBetweenInputs;
    /// <summary>
    /// Seconds since the last accepted input; it grows at the end of each Update and is shared by
    /// the navigation, value-change, accept and back branches.
    /// </summary>
    private float timer;


    [Space(10f)]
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
    /// The button image the cursor is on; ChooseNewButton, Accept and Back recolor the old image
    /// before replacing it so only one stays highlighted.
    /// </summary>
    private Image selected;
    /// <summary>
    /// x and y positions to switch between buttons on change of the left and right inputs.
    /// X and Y positions start in the bottom left (0,0 is the back button)
    /// </summary>
    private int xPos;
    /// <summary>
    /// Rows by yPos: 0 back, 1 accept, 2 secondary color, 3 primary color, 4 secondary skin, 5
    /// primary skin; xPos 1 is the left (decrease) column and 2 the right (increase) column.
    /// </summary>
    private int yPos;

    /// <summary>
    /// Indices into materials for the ball body (primary) and stripe (secondary); both rows draw
    /// from the same materials array.
    /// </summary>
    [Tooltip("Arrays that hold the materials and meshes for the buttons to relate to.\nRight increases array index, left decreases")]
    [Space(10f)]
    [Header("Material arrays")]
    public int primaryIndex;
    public int secondaryIndex;
    public Material[] materials;
    [Tooltip("These are the meshes for the 3d models used")]
    [Space(10f)]
    [Header("3D Model arrays")]
    public int primarySkinIndex;
    public int secondarySkinIndex;
    public GameObject secondarySkinText;
    /// <summary>
    /// Indexed by primarySkinIndex and secondarySkinIndex; secondary index 0 is treated as no
    /// stripe, since its renderer is disabled there.
    /// </summary>
    public Mesh[] primarySkins;
    public Mesh[] secondarySkins;
    [Space(10f)]
    [Header("Preview boxes for colors")]
    public Image primaryColorBox;
    public Image secondaryColorBox;
    [Tooltip("Containers hold the current menu selected")]
    [Space(10f)]
    [Header("Menu Containers")]
    public bool playerActive;
    public bool playerReady;
    public GameObject playerActiveContainer;
    public GameObject playerInactiveContainer;
    public GameObject playerReadyContainer;

    [Tooltip("Colors for buttons when not selected, selected and pressed")]
    [Space(10f)]
    [Header("Colors")]
    public Color normalColor;
    public Color highlightedColor;
    public Color clickedColor;
    /// <summary>
    /// Set when a value-changing press lands; Update then tints the selected button with
    /// clickedColor until the timer passes the interval. ChooseNewButton clears it.
    /// </summary>
    bool buttonPressed;


    [Space(10f)]
    [Header("Max values for arrays")]
    public int primarySkinIndexMax;
    public int secondarySkinIndexMax;
    public int primaryColorIndexMax;
    public int secondaryColorIndexMax;

    [Space(10f)]
    [Header("Save Data Manager")]
    public GameObject saveDataManager;

    private void Awake()
    {
      
    }
    // Start is called before the first frame update
    void Start()
    {
        // Limits come from the save manager so only unlocked skins and colors can be selected;
        // saveDataManager must carry an UnlockSaveManager component.
        primarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimarySkins;
        secondarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondarySkins;
        primaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimaryColors;
        secondaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondaryColors;

        // The cursor starts at xPos 2, yPos 5, the primary skin increase button, and only that
        // image is highlighted.
        selected = primarySkinRight;
        xPos = 2;
        yPos = 5;
        primarySkinRight.GetComponent<Image>().color = highlightedColor;
        primarySkinLeft.GetComponent<Image>().color = normalColor;
        secondarySkinRight.GetComponent<Image>().color = normalColor;
        secondarySkinLeft.GetComponent<Image>().color = normalColor;
        primaryColorRight.GetComponent<Image>().color = normalColor;
        primaryColorLeft.GetComponent<Image>().color = normalColor;
        secondaryColorRight.GetComponent<Image>().color = normalColor;
        secondaryColorLeft.GetComponent<Image>().color = normalColor;
        acceptButtonImage.GetComponent<Image>().color = normalColor;
        backButtonImage.GetComponent<Image>().color = normalColor;
        //Sets preview icons to hold the color currently being changed
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;

        playerActive = false;
        playerReady = false;

        // Shown 1-based, so index 0 displays as "1".
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1).ToString();

        // The starting indices are saved at once, so the keys hold these values even if the player
        // never presses accept; Accept overwrites them later.
        PlayerPrefs.SetInt("P3PrimarySkinIndex", primarySkinIndex);
        PlayerPrefs.SetInt("P3SecondarySkinIndex", secondarySkinIndex);
        PlayerPrefs.SetInt("P3PrimaryColorIndex", primaryIndex);
        PlayerPrefs.SetInt("P3SecondaryColorIndex", secondaryIndex);
    }

    // Update is called once per frame
    void Update()
    {

        // Only the four value rows pulse; the scale is |sin(2t)|/3 + 0.8, ranging from 0.8 at t =
        // 0 to about 1.133 at t = π/4.
        if (yPos >= 2)
        {
            selected.gameObject.transform.localScale = new Vector3(Mathf.Abs(Mathf.Sin(Time.time * 2)) / 3 + 0.8f, Mathf.Abs(Mathf.Sin(Time.time * 2)) / 3 + 0.8f, 1);
        }

        // While buttonPressed stays true the clicked tint is reapplied each frame, and once the
        // timer passes the interval the highlight color is reapplied in its place.
        if (buttonPressed)
        {
            selected.GetComponent<Image>().color = clickedColor;
            if (timer > timeBetweenInputs)
            {
                selected.GetComponent<Image>().color = highlightedColor;
            }
        }

        // Submit while inactive joins the player; resetting timer to 0 here stops the later Submit
        // checks in this frame from firing too, provided timeBetweenInputs is not negative.
        if (Input.GetButton("P3Submit") && playerActive == false && timer > timeBetweenInputs)
        {
            playerActive = true;
            playerActiveContainer.SetActive(true);
            playerInactiveContainer.SetActive(false);
            timer = 0;
        }
        // Cancel steps back one level: from active to inactive, or from ready back to active. When
        // inactive it does nothing but still resets the timer.
        if (Input.GetButton("P3Cancel") && timer > timeBetweenInputs)
        {
            if (playerActive == true && playerReady == false)
            {
                playerActive = false;
                playerActiveContainer.SetActive(false);
                playerInactiveContainer.SetActive(true);
            }
            else if (playerReady == true)
            {
                playerReady = false;
                playerActiveContainer.SetActive(true);
                playerReadyContainer.SetActive(false);
            }
            timer = 0;
        }

        //Accepts the selection if the accept button is pressed
        if (yPos == 1 && Input.GetButton("P3Submit") && playerActive == true && timer > timeBetweenInputs)
        {
            selected.GetComponent<Image>().color = clickedColor;
            Accept();
        }
        // Pause accepts from any cursor position while active, including when already ready, which
        // saves the indices again.
        if (Input.GetButton("P3Pause") && playerActive == true && timer > timeBetweenInputs)
        {
            Accept();
        }
        // Submit on the back row calls Back, which ignores the call unless the player is active.
        if (yPos == 0 && Input.GetButton("P3Submit") && timer > timeBetweenInputs)
        {
            Back();
        }

        
        // Navigation runs before value changes; when a right push moves the cursor into the right
        // column, ChangeSelection resets the timer, so ChangeColor does not also step the value in
        // that frame.
        if (playerActive == true && playerReady == false)
        {
            ChangeSelection();
            ChangeColor();
        }

        // Incremented last, so any branch that zeroed the timer this frame leaves it at exactly
        // one frame's deltaTime.
        timer += Time.deltaTime;
    }

    /// <summary>
    /// Changes xPos and yPos to allow for iteration between top, middle or bottom for the y value and between the + and - values on the x value
    /// </summary>
    void ChangeSelection()
    {
        // Horizontal only switches columns; once in the right column a further right push fails
        // xPos != 2 here and is handled by ChangeColor as an increase.
        if (Input.GetAxis("P3Horizontal") > 0.75f && timer > timeBetweenInputs && xPos != 2)
        {
            xPos = 2;
            timer = 0;
            ChooseNewButton();
        }

        if (Input.GetAxis("P3Horizontal") < -0.75f && timer > timeBetweenInputs && xPos == 2)
        {
            xPos = 1;
            timer = 0;
            ChooseNewButton();
        }
        // Vertical moves a row at a time, clamped by the checks to 0..5; from yPos 1 pushing down
        // reaches 0 (back), and from 5 up is ignored.
        if (Input.GetAxis("P3Vertical") > 0.75f && timer > timeBetweenInputs && yPos != 5)
        {
            yPos = yPos + 1 ;
            timer = 0;
            ChooseNewButton();

        }
        if (Input.GetAxis("P3Vertical") < -0.75f && timer > timeBetweenInputs && yPos != 0)
        {
            yPos = yPos - 1;
            timer = 0;
            ChooseNewButton();
        }
    }

    /// <summary>
    /// Changes player 3's ball visual appearance
    /// </summary>
    void ChangeColor()
    {
        // Right or Submit steps a value up, but only when the cursor is in the right column;
        // Submit in the left column is handled by the decrease block below.
        if (Input.GetAxis("P3Horizontal") > 0.75f || Input.GetButton("P3Submit"))
        {
            // On the accept or back rows this still sets buttonPressed but matches no yPos branch,
            // so no value changes.
            if (timer > timeBetweenInputs && xPos == 2)
            {
                buttonPressed = true;
                if (yPos == 5)
                {
                    timer = 0;
                    primarySkinIndex = primarySkinIndex + 1;
                    // Going past the last index or the unlock limit sets the index to the limit,
                    // so the limit is the highest reachable index. Example: limit 3, index 3
                    // becomes 4, so 4 >= 3 sets it back to 3.
                    if(primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
                    {
                        primarySkinIndex = primarySkinIndexMax;
                    }
                    // Swapping the MeshFilter mesh changes the preview shape in place; the
                    // material stays as it was.
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];                 
                }
                if (yPos == 4)
                {
                    timer = 0;
                    secondarySkinIndex = secondarySkinIndex + 1;
                    if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
                    {
                        secondarySkinIndex = secondarySkinIndexMax;
                    }
                    secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1).ToString();
                    playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];

                    // Stripe index 0 hides the stripe model; any other index shows it.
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
                    primaryIndex = primaryIndex + 1;
                    if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
                    {
                        primaryIndex = primaryColorIndexMax;
                    }
                    // Color rows swap the whole material on the preview renderer, then copy its
                    // color to the preview box.
                    playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
                    primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
                }
                if (yPos == 2)
                {
                    timer = 0;
                    secondaryIndex = secondaryIndex + 1;
                    if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
                    {
                        secondaryIndex = secondaryColorIndexMax;
                    }
                    playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];                   
                    secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
                }
            }
        }
        // Left or Submit steps a value down when the cursor is in the left column; indices are
        // floored at 0.
        if(Input.GetAxis("P3Horizontal") < -0.75f || Input.GetButton("P3Submit"))
        {
            if (timer > timeBetweenInputs && xPos == 1)
            {
                buttonPressed = true;
                if (yPos == 5)
                {
                    timer = 0;
                    primarySkinIndex = primarySkinIndex - 1;
                    // Example: index 0 becomes -1, which is <= 0, so it is set to 0 and the first
                    // mesh stays shown.
                    if (primarySkinIndex <= 0)
                    {
                        primarySkinIndex = 0;
                    }
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
                }
                if (yPos == 4)
                {
                    timer = 0;
                    secondarySkinIndex = secondarySkinIndex - 1;
                    if (secondarySkinIndex <= 0)
                    {
                        secondarySkinIndex = 0;
                    }
                    secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1).ToString();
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
                    primaryIndex = primaryIndex - 1;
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
                    secondaryIndex = secondaryIndex - 1;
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
    /// Switches selected to a new button, this is called by ChangeSelection
    /// </summary>
    void ChooseNewButton()
    {
        // Moving the cursor cancels any clicked tint, and the old button's pulse scale is reset to
        // 1 before it loses focus; accept and back never pulse, so they are skipped.
        buttonPressed = false;
        if (selected != acceptButtonImage && selected != backButtonImage)
        {
            selected.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        // Each branch handles one grid cell: it un-highlights the current image, points selected
        // at the new one and highlights it. The accept and back rows map both columns to one
        // button.
        if (xPos == 1 && yPos == 5)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primarySkinLeft;
            selected.GetComponent<Image>().color = highlightedColor;
            
        }
        if (xPos == 2 && yPos == 5)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 4)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondarySkinLeft;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 4)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 3)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primaryColorLeft;
             selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 3)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = primaryColorRight;
            selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 1 && yPos == 2)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondaryColorLeft;
             selected.GetComponent<Image>().color = highlightedColor;
        }
        if (xPos == 2 && yPos == 2)
        {
            selected.GetComponent<Image>().color = normalColor;
            selected = secondaryColorRight;
             selected.GetComponent<Image>().color = highlightedColor;
        }
        if ((xPos == 1 || xPos == 2) && yPos == 1)
        {            
            selected.GetComponent<Image>().color = normalColor;
            selected = acceptButtonImage;
             selected.GetComponent<Image>().color = highlightedColor;
        }
        if ((xPos == 1 || xPos == 2) && yPos == 0)
        {
            
            selected.GetComponent<Image>().color = normalColor;
            selected = backButtonImage;
             selected.GetComponent<Image>().color = highlightedColor;
        }
    }

    /// <summary>
    /// accepts the current color scheme and saves it to player prefs for the next scene
    /// </summary>
    void Accept()
    {
        // Ignored unless active; only this method and Start write the PlayerPrefs keys that the
        // next scene reads.
        if (playerActive == true)
        {
            playerReady = true;
            playerActiveContainer.SetActive(false);
            playerReadyContainer.SetActive(true);
            selected.GetComponent<Image>().color = normalColor;
            // The cursor is returned to the primary skin increase button so editing resumes there
            // after UnReady or Cancel.
            selected = primarySkinRight;
            selected.GetComponent<Image>().color = highlightedColor;
            xPos = 2;
            yPos = 5;
            timer = 0;

            PlayerPrefs.SetInt("P3PrimarySkinIndex", primarySkinIndex);
            PlayerPrefs.SetInt("P3SecondarySkinIndex", secondarySkinIndex);
            PlayerPrefs.SetInt("P3PrimaryColorIndex", primaryIndex);
            PlayerPrefs.SetInt("P3SecondaryColorIndex", secondaryIndex);
        }
    }


    /// <summary>
    /// Leaves custom selection screen and deactivates the player.
    /// </summary>
    void Back()
    {
        // Deactivates the player and resets the cursor as Accept does, but saves nothing, so
        // PlayerPrefs keep the last accepted or starting values.
        if (playerActive == true)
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
    /// <summary>
    /// Joins the player like Submit in Update, but with no timer check and no timer reset.
    /// </summary>
    public void PlayerActivate()
    {
        playerActive = true;
        playerActiveContainer.SetActive(true);
        playerInactiveContainer.SetActive(false);
    }
    /// <summary>
    /// Same clamping as the yPos 5 increase in ChangeColor, without the input timer or
    /// buttonPressed.
    /// </summary>
    public void PrimarySkinIndexIncrease()
    {
        primarySkinIndex = primarySkinIndex + 1;
        if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
        {
            primarySkinIndex = primarySkinIndexMax;
        }
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    public void PrimarySkinIndexDecrease()
    {
        primarySkinIndex = primarySkinIndex - 1;
        if (primarySkinIndex <= 0)
        {
            primarySkinIndex = 0;
        }
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    /// <summary>
    /// Stripe visibility is decided from the incremented index before it is clamped, then the label
    /// and mesh follow the clamped index.
    /// </summary>
    public void SecondarySkinIndexIncrease()
    {
        secondarySkinIndex = secondarySkinIndex + 1;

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
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1).ToString();
        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    /// <summary>
    /// Hides the stripe when the decremented index is 0 or below, then floors it at 0; the label
    /// then reads "1".
    /// </summary>
    public void SecondarySkinIndexDecrease()
    {
        secondarySkinIndex = secondarySkinIndex - 1;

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
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1).ToString();
        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    /// <summary>
    /// Unlike ChangeColor, these color methods keep the renderer's material and copy only the color
    /// from materials[index]. Through Renderer.material, Unity uses a per-renderer material
    /// instance, so only this preview changes.
    /// </summary>
    public void PrimaryColorIndexIncrease()
    {
        primaryIndex = primaryIndex + 1;
        if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
        {
            primaryIndex = primaryColorIndexMax;
        }
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    public void PrimaryColorIndexDecrease()
    {
        primaryIndex = primaryIndex - 1;
        if (primaryIndex <= 0)
        {
            primaryIndex = 0;
        }
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    public void SecondaryColorIndexIncrease()
    {
        secondaryIndex = secondaryIndex + 1;
        if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
        {
            secondaryIndex = secondaryColorIndexMax;
        }
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    public void SecondaryColorIndexDecrease()
    {
        secondaryIndex = secondaryIndex - 1;
        if (secondaryIndex <= 0)
        {
            secondaryIndex = 0;
        }
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    /// <summary>
    /// Public wrappers for Accept and Back; they keep those methods' playerActive checks but skip
    /// the input timer.
    /// </summary>
    public void PressedAccept()
    {
        Accept();
    }
    public void PressedBack()
    {
        Back();
    }
    /// <summary>
    /// Returns from ready to active without a timer check and without touching PlayerPrefs or the
    /// cursor.
    /// </summary>
    public void UnReady()
    {
        playerReady = false;
        playerActiveContainer.SetActive(true);
        playerReadyContainer.SetActive(false);
    }
    /// <summary>
    /// Loads the title scene by name; that scene must be in the build's scene list for LoadScene to
    /// find it.
    /// </summary>
    public void GoToTitle()
    {
        SceneManager.LoadScene("Title Screen");
    }
}
