using UnityEngine;
using TMPro;

public class FadeTextMeshInAndOutScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is |sin(2t)| + 0.2, ranging from 0.2 to 1.2 and repeating about every 1.57 s. Any
        // colour set elsewhere is overwritten.
        gameObject.GetComponent<TextMeshProUGUI>().color = new Color(0, 0, 0, Mathf.Abs(Mathf.Sin(Time.time * 2)) + .2f);

    }
}
