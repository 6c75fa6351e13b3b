/*
 * On Awake, sizes two particle systems from the parent's CircleCollider2D radius. A radius of 2
 * gives the second system a shape radius of 2 and the first a start size of 0.5.
 */
using UnityEngine;

public class Dot : MonoBehaviour
{
    public ParticleSystem[] ParticleSystems;
    private void Awake()
    {
        GetRaduis(transform.parent.gameObject);
    }
    void GetRaduis(GameObject gameObject)
    {
        try
        {
            float i =  transform.parent.gameObject.GetComponent<CircleCollider2D>().radius;
            ParticleSystem.ShapeModule shapeModule1 = ParticleSystems[1].shape;
            shapeModule1.radius = i;
            ParticleSystem.MainModule mainModule = ParticleSystems[0].main;
            mainModule.startSize = i / 4;

        }
        catch { }
    }
}
