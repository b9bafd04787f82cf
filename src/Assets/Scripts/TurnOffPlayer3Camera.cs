using UnityEngine;

public class TurnOffPlayer3Camera : MonoBehaviour
{

	public GameObject player3Camera;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// Disables the camera once this player has lost; it is never re-enabled here.
		if (GetComponent<Player3Controller>().lost == true)
		{
			player3Camera.GetComponent<Camera>().enabled = false;
		}
	}
}
