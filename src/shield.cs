/*
 * On start, sets every shield particle system's size to _radius and hands the first three to the
 * parent's enemy component; both arrays need at least three entries.
 */
using UnityEngine;

public class shield : MonoBehaviour
{
    public float _radius;
    public ParticleSystem[] _shields;
    void Start()
    {
        ResetPartical();
    }



    void ResetPartical() {
        foreach (var item in _shields)
        {
            var _main = item.main;
            _main.startSize = _radius;
        }
        enemy _enemy= transform.parent.GetComponent<enemy>();
        _enemy._shields[0] =_shields[0];
        _enemy._shields[1] =_shields[1];
        _enemy._shields[2] =_shields[2];
    }
}
