/*
 * Keeps a static reference to an instance and hands out feedback effect prefabs by index.
 */
using UnityEngine;
public class Preload_AttackEffectFeedBack : MonoBehaviour
{
  public GameObject[] _attackEffect_feedBack;
  public static Preload_AttackEffectFeedBack instance;
  void Awake()
  {
    // Each Awake overwrites instance, so if there are several in a scene, the last one to wake is
    // used.
    instance = this;
  }
  public GameObject GetFeedBack(int array)
  {

    return _attackEffect_feedBack[array];
  }
}
