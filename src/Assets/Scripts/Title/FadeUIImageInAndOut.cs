using UnityEngine;
using UnityEngine.UI;

public class FadeUIImageInAndOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is |sin(2t)| + 0.2, ranging from 0.2 to 1.2 and repeating about every 1.57 s, on a
        // white tint.
        gameObject.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Abs(Mathf.Sin(Time.time * 2)) + .2f);

    }
}
