/*
 * Hands the first object tagged Boss, Crew, Egg or Others that enters this trigger to CaraMove as
 * its target, then destroys this finder.
 */
using UnityEngine;
/// <summary>
/// 敵を見つける、タグを発動させる
/// </summary>
public class SerchEnemy : MonoBehaviour
{
    /// <summary>
    /// Destroy removes the object only at the end of the frame, so this flag stops a second trigger
    /// in the same frame from replacing the target.
    /// </summary>
    bool once = true;

    protected void OnTriggerEnter2D(Collider2D collision){
        if(once)
        switch(collision.tag){
            default:
                break;
            case "Boss":
                Test(collision.gameObject);
                break;
            case "Crew":
                Test(collision.gameObject);
                break;
            case "Egg":
                Test(collision.gameObject);
                break;
            case "Others":
                Test(collision.gameObject);
                break;
        }
    }
    private void Test(GameObject game){
                once = false;
                CaraMove.instance._targetEnemyGameObject = game;
                Destroy(gameObject);

    }
}
