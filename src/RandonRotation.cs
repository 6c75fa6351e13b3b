/*
 * Sets a random z rotation once at Start, drawn from the four quarter turns (all) or from 0 and
 * 180 degrees (two).
 */
using UnityEngine;

public class RandonRotation : MonoBehaviour
{
    float[] rotas;
    public enum Type
    {
        all,
        two,
    }
    public Type type;

    void Start()
    {
        switch (type)
        {
            case Type.all:
                rotas = new float[] { 0, 90, 180, -90 };
                break;
            case Type.two:
                rotas = new float[] { 0, 180 };
                break;
        }
        // The random index is taken within the length of the chosen table, so each listed angle
        // can be picked.
        transform.rotation = Quaternion.Euler(0, 0, rotas[CaraMove.rand.Next(rotas.Length)]);
    }
}
