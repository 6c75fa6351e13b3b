/*
 * Copies its parent's SpriteRenderer state every frame so this renderer acts as an offset shadow,
 * optionally mirroring the sprite and the position.
 */
using UnityEngine;

public class spriteShadow : MonoBehaviour
{
   private SpriteRenderer spriteRenderer_Parent;
    private SpriteRenderer spriteRenderer_Self;
    private Transform transform_Parent;
    private Vector2 vector2;
    public bool move = true;
    public bool sprite = true;
    public float _deviation_Width = 0.3f;
    public int _width;
    void Awake()
    {
        spriteRenderer_Parent = transform.parent.GetComponent<SpriteRenderer>();
        spriteRenderer_Self = GetComponent<SpriteRenderer>();
        transform_Parent = transform.parent.GetComponent<Transform>();

    }
    void Update()
    {
        SetSprite();
    }

    private void SetSprite()
    {

        try
        {
          spriteRenderer_Self.enabled = spriteRenderer_Parent.enabled;
            if (sprite){
            spriteRenderer_Self.sprite = spriteRenderer_Parent.sprite;}

            if (move)
            {
                 vector2 = transform_Parent.position;

               // The offset scales with distance from the origin: a parent at (2, 0) with
               // _deviation_Width 0.3 and _width 3 puts the shadow at (1.8, 0).
               transform.position = vector2-vector2*_deviation_Width/_width;
            }
        }
        catch
        {

            // Any failure, such as a missing parent renderer, removes only this component, so the
            // copying stops for good.
            Destroy(this);
        }

    }

    private void OnShadow(){
        transform.GetComponent<SpriteRenderer>().GetComponent<Renderer>().receiveShadows = true;
        transform.GetComponent<SpriteRenderer>().GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
    }
}
