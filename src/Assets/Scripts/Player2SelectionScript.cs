using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Player 2's customisation menu. A cursor moves over a grid of arrow buttons. The arrows step skin
/// and colour indices, the preview ball shows the result, and accept saves the indices to
/// PlayerPrefs. Rows by yPos are 5 primary skin, 4 secondary skin, 3 primary colour, 2 secondary
/// colour, 1 accept and 0 back; xPos 1 is the left (decrease) arrow and 2 the right (increase)
/// arrow.
/// </summary>
public class Player2SelectionScript : MonoBehaviour
{
    [Header("Player Objects")]
    [Tooltip("Player parts that change with material colors")]
    public GameObject playerBallPreview;           //P2 obj reference for changing mesh skin
    public GameObject playerBallStripePreview;      //P2 obj reference for changing mesh skin

    //--------- Input Timer ----------

    [Space(10)]
    [Header("Input timer")]
    [Tooltip("Minimum time before next input")]
    public float timeBetweenInputs;             // wait time before next input
    /// <summary>
    /// Every accepted input sets this to 0 and it is tested with a strict &gt;, so a held input
    /// acts at most once per timeBetweenInputs. Update adds deltaTime at its end, and it starts at
    /// 0, so all input is ignored for that long after the scene loads.
    /// </summary>
    float timer;                                // the counter used to wait between inputs

    //----------Needed images for changing arrows and buttons------------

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


    Image selected;                                 //which images are currently highlighted
    /// <summary>
    /// Cursor column, 1 left and 2 right. Rows 1 and 0 map both columns to the same button, so the
    /// column is kept while passing through them.
    /// </summary>
    int xPos;
    /// <summary>
    /// Cursor row, from 0 (back) to 5 (primary skin); pushing the stick up increases it.
    /// </summary>
    int yPos;

    //--------------Current values for mat and mesh arrays----------------

    [Space(10)]
    [Header("Material arrays")]
    [Tooltip("Arrays that hold the materials and meshes for the buttons to relate to.\nRight increases array index, left decreases")]
    public int primaryIndex;
    public int secondaryIndex;
    /// <summary>
    /// Shared by primaryIndex and secondaryIndex; each is capped by its own unlocked max.
    /// </summary>
    public Material[] materials;

    //-------------------------

    [Space(10)]
    [Header("3D Model arrays")]
    [Tooltip("These are the meshes for the 3d models used")]
    public int primarySkinIndex;
    public int secondarySkinIndex;
    public GameObject secondarySkinText;
    public Mesh[] primarySkins;
    public Mesh[] secondarySkins;


    //------------Gets the material color for the preview text boxes----

    [Space(10)]
    [Header("Preview boxes for colors")]
    public Image primaryColorBox;
    public Image secondaryColorBox;

    //----- Buttonstate helpers, enable correct containers ------

    [Space(10)]
    [Header("Menu Containers")]
    [Tooltip("Containers hold the current menu selected")]
    public bool playerActive;
    public bool playerReady;
    public GameObject playerActiveContainer;
    public GameObject playerInactiveContainer;
    public GameObject playerReadyContainer;


    //--------------Colors for buttons normal and highlighted-------------
    [Space(10)]
    [Header("Colors")]
    [Tooltip("Colors for buttons when not selected, selected and pressed")]
    public Color normalColor;
    public Color highlightedColor;
    public Color clickedColor;
    bool buttonPressed;


    /// <summary>
    /// Inclusive upper bounds: a step up stops at the max itself, so each max must be a valid index
    /// below its array's Length. With maxPrimarySkins 3, indices 0 to 3 are reachable.
    /// </summary>
    [Space(10)]
    [Header("Max values for arrays")]
    public int primarySkinIndexMax;
    public int secondarySkinIndexMax;
    public int primaryColorIndexMax;
    public int secondaryColorIndexMax;

    [Space(10)]
    [Header("Save Data Manager")]
    public GameObject saveDataManager;

    void Awake()
    {

    }
    void Start()
    {
        //max for each array depending on the amount unlocked
        primarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimarySkins;
        secondarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondarySkins;
        primaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimaryColors;
        secondaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondaryColors;

        //starts highlighted on primary therefore setting this to primary primary
        selected = primarySkinRight;

        //-------------------set start column 
        xPos = 2;

        //-------------------set start row 
        yPos = 5;

        // The cursor starts on the primary-skin right arrow, so selected, xPos 2 and yPos 5 must
        // agree. ChooseNewButton recolours whatever selected holds.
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

        //get the current color of the preview and copy it to the box
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
        // The preview's mesh and materials stay as placed in the scene, so the starting indices
        // must match them for the boxes, the label and the saved prefs to agree.
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;

        //set the state of the primary secondary player, and all pannels
        playerActive = false;
        // Only the flags are reset here. The containers keep their scene state, so the scene must
        // start with the inactive panel showing.
        playerReady = false;

        //set up the number for the preview
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";

        //Refresh playerpref array indexes
        PlayerPrefs.SetInt("P2PrimarySkinIndex", primarySkinIndex);
        // Written here as well, so the P2 keys hold the starting indices even if the player never
        // accepts.
        PlayerPrefs.SetInt("P2SecondarySkinIndex", secondarySkinIndex);
        PlayerPrefs.SetInt("P2PrimaryColorIndex", primaryIndex);
        PlayerPrefs.SetInt("P2SecondaryColorIndex", secondaryIndex);
    }

    // Update is called once per frame
    void Update()
    {
        // Only the four arrow rows pulse; accept and back keep their scale.
        if (yPos >= 2)  //if selecting a color or skin
        {
            // The scale is |sin(2t)|/3 + 0.8, which runs from 0.8 up to about 1.133 every pi/2
            // seconds. For example, t = 0 gives 0.8 and t = 0.785 gives 1.133.
            selected.gameObject.transform.localScale = new Vector3(Mathf.Abs(Mathf.Sin(Time.time * 2)) / 3 + 0.8f, Mathf.Abs(Mathf.Sin(Time.time * 2)) / 3 + 0.8f, 1);

        }

        // Both colour lines run every frame, so the stepped arrow shows clickedColor until the
        // wait passes and highlightedColor after that. buttonPressed stays true until the cursor
        // moves.
        if (buttonPressed)      //if the buttons pressed then hold the clicked color
        {
            selected.GetComponent<Image>().color = clickedColor;

            if (timer > timeBetweenInputs)      //when the next input occurs the button will go back to normal
            {
                selected.GetComponent<Image>().color = highlightedColor;
            }
        }

        //activate the player if the p2 button is pressed, clears the timer just in case
        if (Input.GetButton("P2Submit") && !playerActive && timer > timeBetweenInputs)
        {
            // Zeroing the timer in this frame blocks the accept and step checks below, so the
            // press that activates the player does not also act on the menu.
            playerActive = true;

            playerActiveContainer.SetActive(true);
            playerInactiveContainer.SetActive(false);
            timer = 0;
        }

        //if the playe is not ready and presses cancel then enable the active container
        if (Input.GetButton("P2Cancel") && timer > timeBetweenInputs)
        {
            // Cancel backs out one level, ready to active or active to inactive. While inactive it
            // changes nothing but still restarts the wait.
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

        //if the accept button is highlighted and p2 presses submit it accepts
        if (yPos == 1 && Input.GetButton("P2Submit") && playerActive && timer > timeBetweenInputs)
        {
            selected.GetComponent<Image>().color = clickedColor;
            Accept();
        }

        //if p2 presses pause accept anyway
        if (Input.GetButton("P2Pause") && playerActive && timer > timeBetweenInputs)
        {
            // Pause accepts from any row, as long as the player is active.
            Accept();
        }

        //if the back button is highlighted and p2 presses submit it goes back
        if (yPos == 0 && Input.GetButton("P2Submit") && timer > timeBetweenInputs)
        {
            // Back ignores the press unless the player is active.
            Back();
        }

        if (playerActive && !playerReady)    //if the player is active and not ready
        {
            // ChangeSelection runs first. A push that moves the cursor onto an arrow zeroes the
            // timer, so ChangeColor steps only on a later push. For example, right from the left
            // arrow moves to the right arrow, and a second right steps the index up.
            ChangeSelection();
            ChangeColor();
        }
        //Update timer
        timer += Time.deltaTime;
    }


    /// <summary>
    /// Moves the cursor one cell per accepted stick push, past a 0.75 deadzone. Vertical stops at 5
    /// and 0, and horizontal only toggles between the two columns. Each move zeroes the timer, so
    /// the later checks in the same call are skipped.
    /// </summary>
    void ChangeSelection()
    {
        if (Input.GetAxis("P2Horizontal") > 0.75f && timer > timeBetweenInputs && xPos != 2)    //if the timer is loaded and the horizontal axis is positive move right 
        {
            xPos = 2;
            timer = 0;
            ChooseNewButton();
        }

        if (Input.GetAxis("P2Horizontal") < -.75f && timer > timeBetweenInputs && xPos == 2)    //if the timer is loaded and the horizontal axis is negative move left 
        {
            xPos = 1;
            timer = 0;
            ChooseNewButton();
        }

        if (Input.GetAxis("P2Vertical") > 0.75f && timer > timeBetweenInputs && yPos != 5)    //if the timer is loaded and the vertical axis is positive increase 
        {
            yPos++;
            timer = 0;
            ChooseNewButton();
        }

        if (Input.GetAxis("P2Vertical") < -.75f && timer > timeBetweenInputs && yPos != 0)    //if the timer is loaded and the vertical axis is negative decrease 
        {
            yPos--;
            timer = 0;
            ChooseNewButton();
        }
    }

    /// <summary>
    /// Steps the index of the cursor's row, up on the right arrow and down on the left. Submit
    /// presses whichever arrow is selected. Each step zeroes the timer, so at most one step happens
    /// per call.
    /// </summary>
    void ChangeColor()
    {
        if (Input.GetAxis("P2Horizontal") > 0.75f || Input.GetButton("P2Submit"))
        {
            if (timer > timeBetweenInputs && xPos == 2)  //if the value is still positive and the timer has depleted then step up one index
            {
                buttonPressed = true;
                if (yPos == 5)  //primary skin
                {
                    timer = 0;

                    primarySkinIndex++;
                    // The clamp goes to the unlocked max, not to Length - 1, so the max must be
                    // below primarySkins.Length. An index above the max, for example one set in
                    // the inspector, drops to the max on the next step up.
                    if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
                    {
                        primarySkinIndex = primarySkinIndexMax;
                    }
                    //change the mesh on the preview
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];

                }
                if (yPos == 4)  //secondary skin
                {
                    timer = 0;

                    secondarySkinIndex++;
                    // Same clamp as for primary skins, against secondarySkins.
                    if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
                    {
                        secondarySkinIndex = secondarySkinIndexMax;
                    }
                    //change the mesh on the preview
                    secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";

                    playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];

                    // Secondary skin 0 means no stripe, so its renderer is turned off; any other
                    // index turns it back on.
                    if (secondarySkinIndex == 0)
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
                    }
                    else
                    {
                        playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
                if (yPos == 3)  //primary color
                {
                    timer = 0;

                    primaryIndex++;
                    //end secondarydex before reaching end of array if more than the alloted unlocked colors
                    if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
                    {
                        primaryIndex = primaryColorIndexMax;
                    }
                    //change the material on the preview
                    playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
                    // Assigning .material replaces the preview's material with this entry; the box
                    // then copies its colour.
                    primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;

                }
                if (yPos == 2)  //secondary color
                {
                    timer = 0;

                    secondaryIndex++;
                    //end secondarydex before reaching end of array if more than the alloted unlocked colors
                    if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
                    {
                        secondaryIndex = secondaryColorIndexMax;
                    }
                    //change the material on the preview
                    playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];
                    secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
                }

            }
        }

        if (Input.GetAxis("P2Horizontal") < -0.75f || Input.GetButton("P2Submit"))
        {
            if (timer > timeBetweenInputs && xPos == 1)  //if the value is still negative and the timer has depleted then step down one index
            {
                buttonPressed = true;
                if (yPos == 5)  //primary skin
                {
                    timer = 0;
                    primarySkinIndex--;
                    if (primarySkinIndex <= 0)
                    {
                        primarySkinIndex = 0;
                    }
                    //change the mesh on the preview
                    playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
                }
                if (yPos == 4)  //secondary skin
                {
                    timer = 0;
                    secondarySkinIndex--;
                    if (secondarySkinIndex <= 0)
                    {
                        secondarySkinIndex = 0;
                    }
                    //change the mesh on the preview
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
                if (yPos == 3)  //primary color
                {
                    timer = 0;
                    primaryIndex--;
                    if (primaryIndex <= 0)
                    {
                        primaryIndex = 0;
                    }
                    //change the material on the preview
                    playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
                    primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;

                }
                if (yPos == 2)  //secondary color
                {
                    timer = 0;
                    secondaryIndex--;
                    if (secondaryIndex <= 0)
                    {
                        secondaryIndex = 0;
                    }
                    //change the material on the preview
                    playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];
                    secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
                }

            }
        }
    }

    void ChooseNewButton()
    {
        // Cleared so that Update does not force clickedColor onto the newly selected button.
        buttonPressed = false;    //stops the buttons from being pressed

        // Resets the pulse of the button being left. Accept and back are never pulsed because they
        // sit below row 2.
        if (selected != acceptButtonImage && selected != backButtonImage)
        {
            selected.gameObject.transform.localScale = new Vector3(1, 1, 1);

        }
        //-------------------bottom left buttons
        if (xPos == 1 && yPos == 5)
        {
            // Each branch sets the old selection back to normalColor before switching, so only one
            // button is highlighted. At most one branch matches a given xPos and yPos.
            selected.GetComponent<Image>().color = normalColor;

            selected = primarySkinLeft;

            selected.GetComponent<Image>().color = highlightedColor;

        }
        //-------------------bottom right buttons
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
        //------------------- confirm buttons
        if (xPos == 1 || xPos == 2)
        {
            // Both columns lead to the same accept button, and likewise to the same back button
            // below.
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

    void Accept()               //when the accept button is selected, set ready, save choices in prefs and show the ready box
    {
        // The cursor goes back to the primary-skin right arrow, so it is there when cancel returns
        // to the active panel. Zeroing the timer stops the held press from acting again.
        if (playerActive)
        {
            playerReady = true;
            playerActiveContainer.SetActive(false);
            playerReadyContainer.SetActive(true);

            selected.GetComponent<Image>().color = normalColor;

            selected = primarySkinRight;

            selected.GetComponent<Image>().color = highlightedColor;

            //chang highlighted settings after accept is selected
            xPos = 2;
            yPos = 5;
            timer = 0;

            //Refresh playerpref
            PlayerPrefs.SetInt("P2PrimarySkinIndex", primarySkinIndex);
            PlayerPrefs.SetInt("P2SecondarySkinIndex", secondarySkinIndex);
            PlayerPrefs.SetInt("P2PrimaryColorIndex", primaryIndex);
            PlayerPrefs.SetInt("P2SecondaryColorIndex", secondaryIndex);
        }
    }

    void Back()              //when the back button is selected, reset selection and set inactive
    {
        // Acts only while active and leaves playerReady as it is. The cursor returns to the
        // primary-skin right arrow, as after accept.
        if (playerActive)
        {
            playerActive = false;
            playerActiveContainer.SetActive(false);
            playerInactiveContainer.SetActive(true);

            selected.GetComponent<Image>().color = normalColor;

            selected = primarySkinRight;

            selected.GetComponent<Image>().color = highlightedColor;

            //chang highlighted settings after back is selected
            xPos = 2;
            yPos = 5;
            timer = 0;
        }
    }

    //---------------------------These are buttons for when button is clicked on screen for mobile-----------------

    public void PlayerActivate()    //the player activation button on mobile
    {
        // Unlike the submit path, this neither zeroes the timer nor checks any state. The touch
        // handlers below also skip the timer and the active and ready checks.
        playerActive = true;
        playerActiveContainer.SetActive(true);
        playerInactiveContainer.SetActive(false);
    }
    //------------------------------------------------

    public void PrimarySkinIndexIncrease()      //Increase index by primary buttons ..... on mobile
    {
        primarySkinIndex++;
        // Same clamp as in ChangeColor: the max must be below primarySkins.Length.
        if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
        {
            primarySkinIndex = primarySkinIndexMax;
        }
        //change the mesh on the preview
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    public void PrimarySkinIndexDecrease()      //Subtract index by primary buttons ..... on mobile
    {
        primarySkinIndex--;
        if (primarySkinIndex <= 0)
        {
            primarySkinIndex = 0;
        }
        //change the mesh on the preview
        playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
    }
    public void SecondarySkinIndexIncrease()        //------------ real time on mobile
    {
        secondarySkinIndex++;
        if (secondarySkinIndex == 0)  //if index is 0 stop rendering stripe
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
        }
        else     //if index is any value but 0 rendering is true
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
        }
        if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
        {
            secondarySkinIndex = secondarySkinIndexMax;
        }
        //change the mesh on the preview
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";

        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    public void SecondarySkinIndexDecrease()        //------------------ on mobile
    {
        secondarySkinIndex--;
        if (secondarySkinIndex <= 0)  //if index is 0 stop rendering stripe
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
        }
        else     //if index is any value but 0 rendering is true
        {
            playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
        }
        if (secondarySkinIndex <= 0)
        {
            secondarySkinIndex = 0;
        }
        //change the mesh on the preview
        secondarySkinText.GetComponent<TextMeshProUGUI>().text = (secondarySkinIndex + 1) + "";

        playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
    }
    public void PrimaryColorIndexIncrease()     //--------------- on mobile
    {
        primaryIndex++;
        //end secondarydex before reaching end of array if more than the alloted unlocked colors
        if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
        {
            primaryIndex = primaryColorIndexMax;
        }

        //change the material on the preview
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        // The line above copies only the colour onto the preview's current material, where the
        // controller path swaps the whole material. The box then reads that colour back.
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    public void PrimaryColorIndexDecrease()     //------------------ on mobile
    {
        primaryIndex--;
        if (primaryIndex <= 0)
        {
            primaryIndex = 0;
        }

        //change the material on the preview
        playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
        primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
    }
    public void SecondaryColorIndexIncrease()       //-------------------- on mobile
    {
        secondaryIndex++;
        //end secondarydex before reaching end of array if more than the alloted unlocked colors
        if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
        {
            secondaryIndex = secondaryColorIndexMax;
        }

        //change the material on the preview
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    public void SecondaryColorIndexDecrease()       //---------------------- on mobile
    {
        secondaryIndex--;
        if (secondaryIndex <= 0)
        {
            secondaryIndex = 0;
        }

        //change the material on the preview
        playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
        secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
    }
    public void PressedAccept()         //------ on mobile
    {
        Accept();
    }
    public void PressedBack()           //-------- on mobile
    {
        Back();
    }
    public void UnReady()               //-------- on mobile
    {
        // Does what the ready branch of cancel does, without zeroing the timer.
        playerReady = false;
        playerActiveContainer.SetActive(true);
        playerReadyContainer.SetActive(false);
    }
    public void GoToTitle()             //-------------- on mobile
    {
        // LoadScene by name needs "Title Screen" to be listed in the build settings under exactly
        // that name.
        SceneManager.LoadScene("Title Screen");
    }

}
