/*
 * Each frame, turns the object about the y axis in proportion to its world x position.
 */
using UnityEngine;

public class RorationChangiing : MonoBehaviour
{
  public int _width = 10;
  public float _deviation_Rotation = 30;
  void Awake()
  {

  }

  void Update()
  {
    SetSprite();
  }
  void SetSprite()
  {
    // E.g. with _width 10, _deviation_Rotation 30 and x at 5, the angle is 15 degrees.
    transform.localRotation = Quaternion.Euler(Vector2.up * _deviation_Rotation * transform.position.x / _width);
  }
}
