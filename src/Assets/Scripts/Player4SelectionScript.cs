/*
 * Runs the fourth player's panel on a character-select screen. A cursor in a grid of 2 columns by
 * 6 rows moves over left and right arrow buttons, an accept button and a back button, driven each
 * frame by the P4 input axes and buttons. Every action waits until a shared timer exceeds
 * timeBetweenInputs and then resets it, so a held stick or button gives one step per interval.
 * Arrow presses step skin meshes and materials on two preview objects, capped by unlock limits
 * that Start reads from UnlockSaveManager. Accepting writes the four chosen indices to PlayerPrefs
 * and shows the ready container, while cancel and back step down from ready to active to inactive.
 * Public methods make the same changes for UI button callbacks.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Player4SelectionScript : MonoBehaviour
{
	[Header ("Player Objects")]
	[Tooltip ("Player parts that change with material colors")]
	public GameObject playerBallPreview;
	public GameObject playerBallStripePreview;

	[Space (10)]
	
	[Header ("Input timer")]
	[Tooltip ("Minimum time before next input")]
	public float timeBetweenInputs;
	/// <summary>
	/// Seconds since the last accepted input. Each action sets it to 0, and it only grows at the
	/// end of Update.
	/// </summary>
	private float timer;

	[Space (10)]

	[Header ("Button Images")]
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
	/// Image under the cursor. It is always one of the ten button images assigned in Start,
	/// ChooseNewButton, Accept or Back.
	/// </summary>
	private Image selected;
	/// <summary>
	/// Column 1 is the left arrows and column 2 the right arrows. Rows for yPos, top to bottom: 5
	/// primary skin, 4 secondary skin, 3 primary color, 2 secondary color, 1 accept, 0 back.
	/// </summary>
	private int xPos;
	private int yPos;

	[Space (10)]
	
	[Header ("Material arrays")]
	[Tooltip ("Arrays that hold the materials and meshes for the buttons to relate to.\nRight increases array index, left decreases")]
	public int primaryIndex;
	public int secondaryIndex;
	public Material[] materials;

	[Space (10)]

	[Header ("3D Model arrays")]
	[Tooltip ("These are the meshes for the 3d models used")]
	public int primarySkinIndex;
	public int secondarySkinIndex;
	public GameObject secondarySkinText;
	public Mesh[] primarySkins;
	public Mesh[] secondarySkins;

	[Space (10)]

	[Header ("Preview boxes for colors")]
	public Image primaryColorBox;
	public Image secondaryColorBox;

	[Space (10)]

	[Header ("Menu Containers")]
	[Tooltip ("Containers hold the current menu selected")]
	public bool playerActive;
	public bool playerReady;
	public GameObject playerActiveContainer;
	public GameObject playerInactiveContainer;
	public GameObject playerReadyContainer;

	[Space (10)]

	[Header ("Colors")]
	[Tooltip ("Colors for buttons when not selected, selected and pressed")]
	public Color normalColor;
	public Color highlightedColor;
	public Color clickedColor;
	private bool buttonPressed;

	[Space (10)]

	[Header ("Max values for arrays")]
	public int primarySkinIndexMax;
	public int secondarySkinIndexMax;
	public int primaryColorIndexMax;
	public int secondaryColorIndexMax;

	[Space (10)]

	[Header ("Save Data Manager")]
	public GameObject saveDataManager;

	void Awake ()
	{
	}

	// Start is called before the first frame update
	void Start()
	{
		// Needs saveDataManager to carry an UnlockSaveManager component. The component is fetched
		// again for each of the four reads.
		primarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimarySkins;
		secondarySkinIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondarySkins;
		primaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxPrimaryColors;
		secondaryColorIndexMax = saveDataManager.GetComponent<UnlockSaveManager>().maxSecondaryColors;

		// The cursor starts on the primary skin right arrow, matching xPos 2 and yPos 5.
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

		// The boxes copy the colors the previews already wear, not materials[primaryIndex], so
		// they match only if the scene sets up the previews that way.
		primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
		secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;

		playerActive = false;
		playerReady = false;

		// The label is one-based, so index 0 shows "1".
		secondarySkinText.GetComponent<TextMeshProUGUI>().text = secondarySkinIndex +1 + "";

		// Writes the starting indices at once, so these keys hold this panel's values even if the
		// player never accepts.
		PlayerPrefs.SetInt("P4PrimarySkinIndex", primarySkinIndex);
		PlayerPrefs.SetInt("P4SecondarySkinIndex", secondarySkinIndex);
		PlayerPrefs.SetInt("P4PrimaryColorIndex", primaryIndex);
		PlayerPrefs.SetInt("P4SecondaryColorIndex", secondaryIndex);

	}

	void Update()
	{

		//Oscilating glow for hilighted button and highlight shift when clicking
		if (yPos >= 2)
		{
			// Scale runs from 0.8 up to about 1.133 and repeats every half pi seconds (about 1.57
			// s). Only rows 2 to 5 pulse, which is why ChooseNewButton skips the scale reset for
			// accept and back.
			selected.gameObject.transform.localScale = new Vector3 (	Mathf.Abs(Mathf.Sin(Time.time * 2))/3 + 0.8f,
																		Mathf.Abs(Mathf.Sin(Time.time * 2))/3 + 0.8f,
																		1.0f);
		}
		// ChangeColor sets this flag. The button shows clickedColor until the interval passes,
		// then returns to highlightedColor. ChooseNewButton clears it.
		if (buttonPressed)
		{
			selected.GetComponent<Image>().color = clickedColor;
			if (timer > timeBetweenInputs)
				selected.GetComponent<Image>().color = highlightedColor;
		}

		// The join press sets timer to 0. The accept check and ChangeColor later in this frame
		// then fail their timer test, so the same press does not also change a skin.
		if (Input.GetButton("P4Submit") && playerActive == false && timer > timeBetweenInputs)
		{
			playerActive = true;
			playerActiveContainer.SetActive(true);
			playerInactiveContainer.SetActive(false);
			timer = 0;
		}

		// From active it goes back to inactive, and from ready it goes back to active. When
		// already inactive, only the timer resets.
		if (Input.GetButton("P4Cancel") && timer > timeBetweenInputs)
		{
			if (playerActive && !playerReady)
			{
				playerActive = false;
				playerActiveContainer.SetActive(false);
				playerInactiveContainer.SetActive(true);

			}
			else if (playerReady)
			{
				playerReady = false;
				playerActiveContainer.SetActive (true);
				playerReadyContainer.SetActive (false);
			}
			
			timer = 0;
		}

		// Accept sets timer to 0, so the pause check below cannot fire a second time in this
		// frame.
		if (yPos == 1 && Input.GetButton("P4Submit") && playerActive && timer > timeBetweenInputs)
		{	
			selected.GetComponent<Image>().color = clickedColor;
			Accept();
		}
		
		// Pause accepts from any row, and also while already ready. In that case the indices are
		// simply saved again.
		if (Input.GetButton("P4Pause") && playerActive && timer > timeBetweenInputs)
		{
			Accept();
		}

		// There is no playerActive test here, because Back ignores the call unless the player is
		// active.
		if (yPos == 0 && Input.GetButton("P4Submit") && timer > timeBetweenInputs)
		{
			Back();
		}

		// Navigation runs before ChangeColor. A stick push that moves the cursor sets timer to 0,
		// so the newly selected button is not stepped in the same frame.
		if (playerActive && !playerReady)
		{
			ChangeSelection();
			ChangeColor();
		}
		
		// The timer grows last, so every check in a frame sees the same value until one of them
		// sets it to 0.
		timer += Time.deltaTime;
	}

//Button Press Logic
	void ChangeSelection ()
	{		
		// Tilting right only moves the cursor when it is on the left column. On the right column
		// the same tilt instead steps a value in ChangeColor.
		if (Input.GetAxis("P4Horizontal") > 0.75f && timer > timeBetweenInputs && xPos != 2)
		{
			xPos = 2;
			timer = 0;
			ChooseNewButton();
		}

		if (Input.GetAxis("P4Horizontal") < -0.75f && timer > timeBetweenInputs && xPos == 2)
		{
			xPos = 1;
			timer = 0;
			ChooseNewButton();
		}

		// Up raises yPos, so pushing up walks from back (0) toward primary skin (5), stopping at
		// 5.
		if (Input.GetAxis("P4Vertical") > 0.75f && timer > timeBetweenInputs && yPos != 5)
		{
			yPos++;
			timer = 0;
			ChooseNewButton();
		}

		if (Input.GetAxis("P4Vertical") < -0.75f && timer > timeBetweenInputs && yPos != 0)
		{
			yPos--;
			timer = 0;
			ChooseNewButton();
		}
	}

//Change Color on button press
//Color shown on respective squares
	void ChangeColor ()
	{

		// A right tilt or submit on the right column raises a value. On rows 0 and 1 it only sets
		// buttonPressed, since no branch matches those rows.
		if (Input.GetAxis("P4Horizontal") > 0.75f || Input.GetButton("P4Submit"))
		{
			if (timer > timeBetweenInputs && xPos == 2)
			{
				buttonPressed = true;

				if (yPos == 5) //Primary Skin
				{
					timer = 0;
					primarySkinIndex++;
					// The cap lets the index reach the max value itself. Example: with
					// primarySkinIndexMax 3 and five meshes, the index goes 2, then 3, and stays
					// at 3.
					if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
					{
						primarySkinIndex = primarySkinIndexMax;
					}
					playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
				}
				
				if (yPos == 4) //Secondary Skin
				{
					timer = 0;
					secondarySkinIndex++;
					if (secondarySkinIndex >= secondarySkins.Length || secondarySkinIndex >= secondarySkinIndexMax)
					{
						secondarySkinIndex = secondarySkinIndexMax;
					}

					secondarySkinText.GetComponent<TextMeshProUGUI>().text = secondarySkinIndex +1 + "";
					playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
					
					// Secondary skin index 0 means no stripe, so its renderer is hidden.
					if (secondarySkinIndex == 0)
					{
						playerBallStripePreview.GetComponent<MeshRenderer>().enabled = false;
					}
					else
					{
						playerBallStripePreview.GetComponent<MeshRenderer>().enabled = true;
					}
				}

				if (yPos == 3) //Primary Color
				{
					timer = 0;
					primaryIndex++;
					if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
					{
						primaryIndex = primaryColorIndexMax;
					}
					// Assigning a whole material here, unlike the public color methods, which copy
					// only the color.
					playerBallPreview.GetComponent<Renderer>().material = materials[primaryIndex];
					primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
				}

				if (yPos == 2) // Secondary Color
				{
					timer = 0;
					secondaryIndex++;
					if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
					{
						secondaryIndex = secondaryColorIndexMax;
					}
					playerBallStripePreview.GetComponent<Renderer>().material = materials[secondaryIndex];
					secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
				}
			}
		}


		// A left tilt or submit on the left column lowers a value, stopping at 0.
		if (Input.GetAxis("P4Horizontal") < -0.75f || Input.GetButton("P4Submit"))
		{
			if (timer > timeBetweenInputs && xPos == 1)
			{
				buttonPressed = true;

				if (yPos == 5) //Primary Skin
				{
					timer = 0;
					primarySkinIndex--;
					if (primarySkinIndex <= 0)
					{
						primarySkinIndex = 0;
					}
					playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
				}
				
				if (yPos == 4) //Secondary Skin
				{
					timer = 0;
					secondarySkinIndex--;
					if (secondarySkinIndex <= 0)
					{
						secondarySkinIndex = 0;
					}

					secondarySkinText.GetComponent<TextMeshProUGUI>().text = secondarySkinIndex +1 + "";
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
				
				if (yPos == 3) // Primary color index --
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

				if (yPos == 2) // Secondary Color Index --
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


//Menu navigation
	void ChooseNewButton ()
	{
		//Resets hilighted button to natural scale
		buttonPressed = false;
		// Accept and back never pulse, so only arrow buttons need their scale returned to 1.
		if (selected != acceptButtonImage && selected != backButtonImage)
		{
			selected.gameObject.transform.localScale = new Vector3 (	1,
																		1,
																		1);
		}

		//Left button selected
		if (xPos == 1 && yPos == 5)
		{
			// Every branch restores the old button's color before the new one is highlighted.
			// Exactly one branch matches, since xPos is 1 or 2 and yPos is 0 to 5.
			selected.GetComponent<Image>().color = normalColor;
			selected = primarySkinLeft;
			selected.GetComponent<Image>().color = highlightedColor;
		}
		
		//Right button selected
		if (xPos == 2 && yPos == 5)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = primarySkinRight;
			selected.GetComponent<Image>().color = highlightedColor;
		}
		
		//Left Button Selected
		if (xPos == 1 && yPos == 4)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = secondarySkinLeft;
			selected.GetComponent<Image>().color = highlightedColor;
		}

		//Right Button Selected
		if (xPos == 2 && yPos == 4)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = secondarySkinRight;
			selected.GetComponent<Image>().color = highlightedColor;
		}

		//Left button selected
		if (xPos == 1 && yPos == 3)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = primaryColorLeft;
			selected.GetComponent<Image>().color = highlightedColor;
		}
		
		//Right button selected
		if (xPos == 2 && yPos == 3)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = primaryColorRight;
			selected.GetComponent<Image>().color = highlightedColor;
		}
		
		//Left Button Selected
		if (xPos == 1 && yPos == 2)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = secondaryColorLeft;
			selected.GetComponent<Image>().color = highlightedColor;
		}

		//Right Button Selected
		if (xPos == 2 && yPos == 2)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = secondaryColorRight;
			selected.GetComponent<Image>().color = highlightedColor;
		}

		//Accept Button
		if ((xPos == 1 || xPos == 2) && yPos == 1)
		{
			// Rows 1 and 0 ignore the column. Moving sideways there keeps the same button but
			// clears buttonPressed.
			selected.GetComponent<Image>().color = normalColor;
			selected = acceptButtonImage;
			selected.GetComponent<Image>().color = highlightedColor;
		}

		//Back Button
		if ((xPos == 1 || xPos == 2) && yPos == 0)
		{
			selected.GetComponent<Image>().color = normalColor;
			selected = backButtonImage;
			selected.GetComponent<Image>().color = highlightedColor;
		}
	}
	
	/// <summary>
	/// Moves the cursor back to the top-right arrow so it matches the start state if the player
	/// later un-readies. Setting timer to 0 keeps the accepting press from acting again.
	/// </summary>
	void Accept ()
	{
		if (playerActive)
		{
			playerReady = true;
			playerActiveContainer.SetActive(false);
			playerReadyContainer.SetActive(true);

			selected.GetComponent<Image>().color = normalColor;
			selected = primarySkinRight;
			selected.GetComponent<Image>().color = highlightedColor;
			xPos = 2;
			yPos = 5;	
			timer = 0;
			
			PlayerPrefs.SetInt("P4PrimarySkinIndex", primarySkinIndex);
			PlayerPrefs.SetInt("P4SecondarySkinIndex", secondarySkinIndex);
			PlayerPrefs.SetInt("P4PrimaryColorIndex", primaryIndex);
			PlayerPrefs.SetInt("P4SecondaryColorIndex", secondaryIndex);
		}

	}

	/// <summary>
	/// It does not change playerReady. Update only reaches this from row 0, which a ready player
	/// cannot reach because Accept moves the cursor to row 5.
	/// </summary>
	void Back() //Cancel Button
	{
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

//Button Methods

	public void PlayerActivate ()
	{
		// Unlike the stick path in Update, this does not reset the timer or the cursor.
		playerActive = true;
		playerActiveContainer.SetActive(true);
		playerInactiveContainer.SetActive(false);
	}

//Skins

	public void PrimarySkinIndexIncrease ()
	{	
		// Same cap as the stick path in ChangeColor, but without the clicked-color feedback or the
		// input delay.
		primarySkinIndex++;
		if (primarySkinIndex >= primarySkins.Length || primarySkinIndex >= primarySkinIndexMax)
		{
			primarySkinIndex = primarySkinIndexMax;
		}
		playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
	}

	public void PrimarySkinIndexDecrease ()
	{
		primarySkinIndex--;
		if (primarySkinIndex <= 0)
		{
			primarySkinIndex = 0;
		}
		playerBallPreview.GetComponent<MeshFilter>().mesh = primarySkins[primarySkinIndex];
	}

	public void SecondarySkinIndexIncrease ()
	{		
		
		// Visibility is decided from the raised index before the cap is applied.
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

		secondarySkinText.GetComponent<TextMeshProUGUI>().text = secondarySkinIndex +1 + "";
		playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
	}

	public void SecondarySkinIndexDecrease ()
	{
		// Visibility is checked before the floor, so a step from 0 to -1 hides the stripe and then
		// returns the index to 0.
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

		secondarySkinText.GetComponent<TextMeshProUGUI>().text = secondarySkinIndex +1 + "";
		playerBallStripePreview.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
	}

//Colors

	public void PrimaryColorIndexIncrease ()
	{
		primaryIndex++;
		if (primaryIndex >= materials.Length || primaryIndex >= primaryColorIndexMax)
		{
			primaryIndex = primaryColorIndexMax;
		}
		// Renderer.material gives this renderer its own material instance, so changing its color
		// leaves materials[primaryIndex] itself untouched.
		playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
		primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
	}

	public void PrimaryColorIndexDecrease ()
	{
		primaryIndex--;
		if (primaryIndex <= 0)
		{
			primaryIndex = 0;
		}
		playerBallPreview.GetComponent<Renderer>().material.color = materials[primaryIndex].color;
		primaryColorBox.color = playerBallPreview.GetComponent<Renderer>().material.color;
	}

	public void SecondaryColorIndexIncrease ()
	{
		
		secondaryIndex++;
		if (secondaryIndex >= materials.Length || secondaryIndex >= secondaryColorIndexMax)
		{
			secondaryIndex = secondaryColorIndexMax;
		}
		playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
		secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
	}

	public void SecondaryColorIndexDecrease ()
	{
		secondaryIndex--;
		if (secondaryIndex <= 0)
		{
			secondaryIndex = 0;
		}
		playerBallStripePreview.GetComponent<Renderer>().material.color = materials[secondaryIndex].color;
		secondaryColorBox.color = playerBallStripePreview.GetComponent<Renderer>().material.color;
	}

//Confirms

	public void PressedAccept ()
	{
		Accept();
	}

	public void PressedBack ()
	{
		Back();
	}

	/// <summary>
	/// Returns to the active container. The cursor stays where Accept left it, on the top-right
	/// arrow.
	/// </summary>
	public void UnReady ()
	{
		playerReady = false;
		playerActiveContainer.SetActive (true);
		playerReadyContainer.SetActive (false);
	}

	public void GoToTitle ()
	{
		// The scene name must match a scene included in the build, or LoadScene fails.
		SceneManager.LoadScene("Title Screen");
	}
}
