/*
 * Shows one of sprites on SetTarget by index, or clears it to none; SetSprite needs an index
 * inside sprites or the lookup throws.
 */
using UnityEngine;

public class SpritRenderer : MonoBehaviour
{
    public Sprite[] sprites;
    public SpriteRenderer SetTarget;
    void Awake()
    {
        
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void SetSprite(int number){
        SetTarget.sprite = sprites[number];
    }
    public void ResetSprite(){
        SetTarget.sprite = null;
    }
   
}
