/*
 * Forwards a numbered spawn request to one PostCreater in its array.
 */
using UnityEngine;
public class PostCreaterControl : MonoBehaviour
{
    public PostCreater[] postCreaters;

    public void Creat(int i)
    {
        // Any exception, such as an index outside the array, is caught and dropped, so the call
        // then does nothing.
        try
        {
            postCreaters[i].Creat();
        }
        catch
        { }

    }
}
