using UnityEngine;

public class RotateBallRandomlyScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates by fixed angles every frame (-4 about x, 4 about y), not per second.
        transform.Rotate(-4, 4, 0);
    }
}
