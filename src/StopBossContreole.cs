/*
 * ChangeLine spawns the preloaded feedback prefab at index 8 at this object's pose, logging
 * instead if that lookup throws, then calls GameControle.Stop(0.2f) and passes _Crew, this object
 * and its position to BossControle.ChangeLines.
 */
using UnityEngine;

public class StopBossContreole : MonoBehaviour
{
    public enum boss
    {
        first

    }
    public boss _boss;
    public enum boss_crew
    {
        none,
        shanp,
        discus,
       dog,
       boss4
    }
    public boss_crew _Crew;
    public void ChangeLine()
    {

        try
        {
            Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(8), gameObject.transform.position, gameObject.transform.rotation);
        }
        catch
        {
            Debug.Log("Did not found any AttackEffectFeedBackArrary");
        }
        GameControle.instance.Stop(0.2f);
        BossControle.instance.ChangeLines(_Crew, gameObject, transform.position);
    }
}
