/*
 * Counts a float down once per physics step and feeds it to an Animator while it is at or below 4.
 * When it reaches zero, the object is replaced by an effect prefab spawned with the same position,
 * rotation and parent.
 */
using UnityEngine;

public class AreaCoundDown : MonoBehaviour
{
    public float coundDown;
    public Animator animator;
    public GameObject effectGameObject;
    // Start is called before the first frame update
    void Start()
    {
        // Sends the starting value before the first fixed step. The animator field and the
        // Animator on this object may be different components, and only the latter is enabled
        // here.
        this.animator.SetFloat("coundDown",coundDown);
        this.GetComponent<Animator>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        CoundDown();
    }

    void CoundDown()
    {
        // At or below zero the object is swapped for the effect. If Instantiate throws, for
        // example with no prefab assigned, the object is still destroyed.
        if (this.coundDown <= 0)
        {
            try
            {
                Instantiate(this.effectGameObject, this.transform.position, this.transform.rotation, this.transform.parent);
                Destroy(gameObject);
                Debug.Log("instantiated");
            }
            catch
            {
                Destroy(gameObject);
                Debug.Log("destoried");
            }
        }
        else if (this.coundDown <= 0.15)
        {
            this.animator.SetFloat("coundDown", coundDown);
        }
        else if (this.coundDown <= 1f)
        {
            this.animator.SetFloat("coundDown", coundDown);
        }
        else if (this.coundDown <= 2f)
        {
            this.animator.SetFloat("coundDown", coundDown);
        }
        else if (this.coundDown <= 3f)
        {
            this.animator.SetFloat("coundDown", coundDown);
        }
        else if (this.coundDown <= 4f)
        {
            this.animator.SetFloat("coundDown", coundDown);
        }
        // One fixedDeltaTime is subtracted per step, so a start of 3 reaches zero after about 150
        // steps at the default 0.02 s step.
        coundDown -= Time.fixedDeltaTime;

    }
    public void SetIdle()
    {
        this.animator.SetBool("idle",true);
    }
}
