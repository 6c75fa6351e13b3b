/*
 * Fires a UI Button's onClick from gameplay rather than a click: in trigger mode when a collider
 * tagged Player, Finish or Desapair enters, and in destroy mode when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTrigger : MonoBehaviour
{
    public enum Type
    {
        trigger,
        destroy
    }
    public Type type;
    public bool once = true;
    private Button button;

    private void Awake()
    {
        button = GetComponent<Button>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")
                || collision.CompareTag("Finish")
                || collision.CompareTag("Desapair"))
        {
            if (type == Type.trigger)
            {
                button.onClick.Invoke();
                if (once)
                {
                    // With once set the whole object is removed, so the click fires only for the
                    // first entry.
                    Destroy(this.gameObject);
                }
            }
        }
    }

    private void OnDestroy()
    {
        if (type == Type.destroy)
        {
            try
            {
                button.onClick.Invoke();
            }
            catch{

            }
            
        }
    }
}
