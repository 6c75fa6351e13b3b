/*
 * Sizes its trigger and particle shapes to fit the parent object, then damages the parent enemy
 * whenever a Damage_Player collider enters, unless that enemy is protected.
 */
using UnityEngine;

public class special12ParticleReset : attackEffect
{
    public CircleCollider2D Collider2D;
    public BoxCollider2D boxCollider2D;
    public ParticleSystem[] ParticleSystems;
    enemy Enemy;
    void Start()
    {
        Enemy = transform.parent.GetComponent<enemy>();
        // A parent named exactly Boss gets BuffStart with fixed arguments, once at start.
        if (transform.parent.gameObject.name == "Boss")
        {
            BuffStart(0, 0, 18, 9);

        }
    }

    void Update()
    {
        
    }

    private void Awake() {
        
        GetRaduis(transform.parent.gameObject);
        if (_getDamageBySelf){
            GetDamage();
        }
    }
    private void GetRaduis(GameObject gameObject)
    {

        float raduis ;
        // A parent without a CircleCollider2D makes GetComponent return null and the radius read
        // throw, so the catch switches to a box collider matching the parent's box size and uses
        // half its width as the particle radius.
        try{
            raduis = gameObject.GetComponent<CircleCollider2D>().radius;
            Collider2D.radius = raduis;
        }
        catch{
            Collider2D.enabled = false;
            boxCollider2D.enabled = true;
            boxCollider2D.size = gameObject.GetComponent<BoxCollider2D>().size;
            raduis = boxCollider2D.size.x/2;
        }

        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem.ShapeModule shape = ParticleSystems[i].shape;
            shape.radius = raduis;
        }
    }

    public void Hurt()
    {
        if (!Enemy.beProtected)
        {
            Enemy.BeHurt(damage, _ifCritical, false, true, 0, true, false, true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        string tag = collision.tag;

        if (tag == "Damage_Player")
        {
            Hurt();
        }
    }

}
