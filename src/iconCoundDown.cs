/*
 * Counts a skill-icon timer down in physics steps. At Start it passes the start value to
 * AreaCoundDown, the value minus one to timesCoundDown, and writes the skill name. GameObject[0]
 * is hidden in Awake and shown once one second or less remains. The icon destroys itself when the
 * timer reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class iconCoundDown : MonoBehaviour
{
    public float coundDown;
    public GameObject[] GameObject;
    public string _skillName;

    void Start()
    {
        GameObject[1].GetComponent<AreaCoundDown>().coundDown = coundDown;
        GameObject[2].GetComponent<timesCoundDown>().coundDown = coundDown-1;
        GameObject[3].GetComponent<Text>().text = _skillName;
    }
    private void Awake()
    {
        GameObject[0].SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
    private void FixedUpdate()
    {
        CoundDown();
    }
    void CoundDown()
    {
        // Destroy takes effect at the end of the frame, so the log still prints the object.
        if (coundDown <= 0)
        {
            Destroy(gameObject);
            Debug.Log(gameObject);
            return;
        }
        if(coundDown<=1)
        {
            GameObject[0].SetActive(true);
            coundDown -= Time.fixedDeltaTime;

            return;
        }
        coundDown -= Time.fixedDeltaTime;
    }
}
