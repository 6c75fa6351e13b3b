/*
 * Adds one reward entry as a child of this object: it sets the entry's sprite by number, its label
 * to "x" plus the amount, and passes the number to MouseoverReward.
 */
using UnityEngine;
using UnityEngine.UI;
public class RewardControle : MonoBehaviour
{
    public Sprite[] sprites;
    public GameObject Game;
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void SetRewards(int number,int amouts)
    {
        GameObject game = Instantiate(Game, transform);
        game.GetComponent<Image>().sprite = sprites[number];
        // E.g. an amount of 3 shows "x3"; the prefab needs an Image, a child Text and a
        // MouseoverReward.
        game.GetComponentInChildren<Text>().text = "x"+ amouts;
        game.GetComponent<MouseoverReward>()._number = number;
    }
}
