using UnityEngine;
using DG;
using DG.Tweening;

/// <summary>
/// Fades the sprite to a faint alpha when the object starts.
/// </summary>
public class areaApair : MonoBehaviour
{
    public float alpha = 0.05f;
    public SpriteRenderer sprenderer;
    void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        Change();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Change()
    {
        // Tweens the sprite alpha from its current value down to `alpha` (0.05 by default) over
        // 0.35 seconds.
        this.sprenderer.DOFade(this.alpha,0.35f);
    }


}
