/*
 * Makes every child of this object's grandparent fall by turning gravity on, turning kinematics
 * off and clearing constraints on each child's Rigidbody. This happens timeToFall seconds after an
 * object tagged "First Place" leaves the trigger, and on every frame once timer reaches
 * timeToDestroySelf.
 */
using UnityEngine;

public class TriggerCheckerScript : MonoBehaviour
{
    public float timeToFall;
    public float timeToDestroySelf;
    private float timer;


    // Start is called before the first frame update
    void Start()
    {
        // These values replace any set in the Inspector. Because timer starts at -5, the forced
        // fall begins 15 seconds after Start.
        timeToFall = 3;
        timeToDestroySelf = 10;
        timer = -5;
    }

    // Update is called once per frame
    void Update()
    {
        if(timeToFall != 1.5f && Time.timeSinceLevelLoad > 60)
        {
            timeToFall = 1.5f;
        }
        // After 120 s, the branch above sets 1.5 each frame and this branch sets it back, so the
        // delay in effect is 0.5.
        if(timeToFall != .5f && Time.timeSinceLevelLoad > 120)
        {
            timeToFall = .5f;
        }
        if(timer >= timeToDestroySelf)
        {
            for(int i = 0; i < gameObject.transform.parent.parent.childCount; i++)
            {
                gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().useGravity = true;
                gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
                gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
        timer += Time.deltaTime;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "First Place")
        {
            // Invoke finds FallDown by its name, so renaming that method breaks the call. The
            // delay used is timeToFall at the moment of exit.
            Invoke("FallDown", timeToFall);
        }
    }

    private void FallDown()
    {
        for (int i = 0; i < gameObject.transform.parent.parent.childCount; i++)
        {
            gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().useGravity = true;
            gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
            gameObject.transform.parent.parent.GetChild(i).GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
}
