using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
    public GameObject playerToFollow;

    private Vector3 offset;
    private float zOffset;

    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position;
        // Keeps the starting z distance to the player. Height stays at the camera's start y, and
        // only x and z track.
        zOffset = playerToFollow.transform.position.z - offset.z;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(playerToFollow.transform.position.x, offset.y, playerToFollow.transform.position.z - zOffset);
    }
}
