using UnityEngine;

public class ScaleSetupUIScript : MonoBehaviour
{
    public GameObject canvasObject;

    // Start is called before the first frame update
    void Start()
    {
        // Screen aspect divided by 16:9. For example, 2560x1080 gives about 1.33, which stretches
        // the canvas only horizontally.
        float screenScale = ((float)Screen.width / Screen.height) / (16.0f / 9.0f);
        canvasObject.transform.localScale = new Vector3(screenScale, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
