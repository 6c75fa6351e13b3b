using UnityEngine;

public class MouseoverSprite : MonoBehaviour
{
    public GameObject _tips;
    public int _number;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    protected void OnMouseEnter()
    {
        // Needs _tips to carry a SpritRenderer; a missing one throws, because nothing catches it
        // here.
        _tips.GetComponent<SpritRenderer>().SetSprite(_number);
    }
    protected void OnMouseExit()
    {
        _tips.GetComponent<SpritRenderer>().ResetSprite();
    }

}
