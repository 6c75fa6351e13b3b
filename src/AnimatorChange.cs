using UnityEngine;

public class AnimatorChange : MonoBehaviour
{
    public Animator animator;
    private int _cound = 1;
    public int _coundLimit;
    public string _animatorKeyWord;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The count starts at 1, and the bool is set once the count reaches _coundLimit. With a limit
    /// of 3, the third call sets it. With a limit of 1 or less, the first call does.
    /// </summary>
    public void SetCoundDown()
	{
        if (_cound>= _coundLimit)
		{
            animator.SetBool(_animatorKeyWord, true);
        }
		else
		{
            _cound++;
		}
	}

}
