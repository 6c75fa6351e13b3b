/*
 * When the object's renderer is no longer seen by any camera, the object is removed through its
 * DestoryThis component, or destroyed directly if that call fails.
 */
using UnityEngine;

public class BecameInvisible : MonoBehaviour
{
    public enum Type
    {
        destroy
    }
    public Type _type = Type.destroy;
    private void OnBecameInvisible()
    {
        switch (_type)
        {
            case Type.destroy:
                // If DestoryThis is missing, the call throws, and the catch falls back to plain
                // Destroy.
                try
                {
                    gameObject.GetComponent<DestoryThis>().Destroy();
                }
                catch
                {
                    Destroy(gameObject);
                }
                break;
            default:
                break;
        }


    }


}
