/*
 * After StartLock supplies a target, follows it every frame on the chosen axes while holding the
 * other axes at the position captured in Start; before that call nothing moves.
 */
using UnityEngine;

public class lockRowCol : MonoBehaviour
{
    public GameObject target;
    public Type _LOckType = Type.all;

    public enum Type
    {
        x,
        y,
        all
    }



    private bool _if;
    private Vector3 vector_0, vector_1;
    
    // Start is called before the first frame update
    void Start()
    {
        vector_1 = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Locking();
    }

    public void StartLock(GameObject _taeget)
    {
        target = _taeget;
        _if = true;
    }

    private void Locking()
    {
        if (_if)
        {
            vector_0.x = target.transform.position.x;
            vector_0.y = target.transform.position.y;
            switch (_LOckType)
            {
                // x keeps the starting x and follows y, and y does the reverse. With a start of
                // (3,5,-10) and a target at (7,2), Type.x gives (3,2,-10) and Type.y gives
                // (7,5,-10).
                case Type.x:

                    transform.position = new Vector3(vector_1.x, vector_0.y, vector_1.z);
                    break;

                case Type.y:

                    transform.position = new Vector3(vector_0.x, vector_1.y, vector_1.z);
                    break;
                case Type.all:

                    transform.position = new Vector3(vector_0.x, vector_0.y, vector_1.z);
                    break;
                default:
                    break;
            }
        }
    }
}
