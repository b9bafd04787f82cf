using UnityEngine;

public class TurnOffPlayer2Camera : MonoBehaviour
{

	public GameObject player2Camera;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// Disables the camera once this player has lost; it is never re-enabled here.
		if (GetComponent<Player2Controller>().lost == true)
		{
			player2Camera.GetComponent<Camera>().enabled = false;
		}
	}
}
