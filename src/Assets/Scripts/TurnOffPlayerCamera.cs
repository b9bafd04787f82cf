using UnityEngine;

public class TurnOffPlayer1Camera : MonoBehaviour
{

	public GameObject player1Camera;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// Disables the camera once this player has lost; it is never re-enabled here.
		if (GetComponent<Player1Controller>().lost == true)
		{
			player1Camera.GetComponent<Camera>().enabled = false;
		}
	}
}
