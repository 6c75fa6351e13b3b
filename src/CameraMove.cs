/*
 * On entry of a collider tagged Player, Finish or Desapair, moves the camera toward this object's
 * position over duration, hides the listed objects, can turn off the player's Cinemachine shake,
 * and activates the direct children. It fires on every such entry, because nothing here disables
 * the trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMove : MonoBehaviour
{
    public float duration =0.25f;
    public int cinema =99;//用于锁定镜头位置
    public bool SetChildVisible = true;
    public bool SetPlayerShakeWithOutCM;
    public GameObject[] hideOjs;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")
                || collision.CompareTag("Finish")
                || collision.CompareTag("Desapair"))
        {
            MoveCamera.instance.MoveCameraToward(this.transform.position, duration, cinema);
            if (hideOjs != null)
            {
                foreach (GameObject a in hideOjs)
                {
                    a.SetActive(false);
                }
            }

            if (SetPlayerShakeWithOutCM)
            {
                CaraMove.instance.shakeWithCinemachine = false;
            }

            if (SetChildVisible)
            {
                // Enumerating a Transform yields only direct children; deeper descendants keep
                // their state.
                foreach (Transform a in transform)
                {
                    a.gameObject.SetActive(true);
                }
            }

        }
    }
}
