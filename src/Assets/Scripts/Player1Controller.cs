using UnityEngine;

public class Player1Controller : MonoBehaviour
{
    [Header("Player")]
    [Tooltip("The player's number, 1 to 4")]
    public string playerValue;
    public bool lost;

    [Space(10)]
    [Header("Movement")]
    public float speed;
    [Tooltip("Below this height the ball has fallen off the platform")]
    public float fallHeight;

    [Space(10)]
    [Header("Material and 3D Model arrays")]
    [Tooltip("The same arrays as on the setup screen, so the saved indices pick the same look")]
    public Material[] materials;
    public Mesh[] primarySkins;
    public Mesh[] secondarySkins;

    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();

        // Put on the skins and colors the player chose on the setup screen
        GetComponent<MeshFilter>().mesh = primarySkins[PlayerPrefs.GetInt("P" + playerValue + "PrimarySkinIndex")];
        GetComponent<Renderer>().material = materials[PlayerPrefs.GetInt("P" + playerValue + "PrimaryColorIndex")];

        // The first child is the stripe, hidden for the first secondary skin as on the preview
        GameObject stripe = transform.GetChild(0).gameObject;
        int secondarySkinIndex = PlayerPrefs.GetInt("P" + playerValue + "SecondarySkinIndex");
        stripe.GetComponent<MeshFilter>().mesh = secondarySkins[secondarySkinIndex];
        stripe.GetComponent<Renderer>().material = materials[PlayerPrefs.GetInt("P" + playerValue + "SecondaryColorIndex")];
        stripe.GetComponent<MeshRenderer>().enabled = secondarySkinIndex != 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Push the ball with this player's own axes
        rb.AddForce(new Vector3(Input.GetAxis("P" + playerValue + "Horizontal"), 0, Input.GetAxis("P" + playerValue + "Vertical")) * speed);

        // Once off the platform the player has lost
        if (transform.position.y < fallHeight)
        {
            lost = true;
        }
    }
}
