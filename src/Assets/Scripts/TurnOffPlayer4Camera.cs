using UnityEngine;

public class TurnOffPlayer4Camera : MonoBehaviour
{

	public GameObject player4Camera;

	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		// Disables the camera once this player has lost; it is never re-enabled here.
		if (GetComponent<Player4Controller>().lost == true)
		{
			player4Camera.GetComponent<Camera>().enabled = false;
		}
	}
}
