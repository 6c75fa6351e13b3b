/*
 * Spawns feedback prefab i from Preload_AttackEffectFeedBack and destroys it after 3 seconds.
 */
using UnityEngine;

public class PlayAudios : MonoBehaviour {
    public void Play(int i)
    {
        Destroy(Instantiate( Preload_AttackEffectFeedBack.instance.GetFeedBack(i)),3);
    }
}
