// The title's stats page as its scene holds it: the statesControle with its four texts, EXP bar, score text and one row
// (statesExpress with its value, bar and parts) for each of the five stats. On waking it loads the player's level and
// EXP, writing Savedate_StatesPoints when there is none, and it stays statesControle.instance for the stage after it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class StatsPage
{
    public statesControle States;

    public StatsPage()
    {
        Host.Load(() =>
        {
            GameObject page = new GameObject("states");
            States = page.AddComponent<statesControle>();
            States.Text = Enumerable.Range(0, 4).Select(i => HeroRig.Child("text" + i, page).AddComponent<Text>()).ToArray();
            States.Slider = HeroRig.Child("exp", page).AddComponent<Slider>();
            States.text_ce = HeroRig.Child("ce", page).AddComponent<Text>();
            States.gameObjects = Enumerable.Range(0, 5).Select(i =>
            {
                statesExpress row = HeroRig.Child("row" + i, page).AddComponent<statesExpress>();
                row.number = i;
                row.text = HeroRig.Child("value", row.gameObject).AddComponent<Text>();
                row.slider = HeroRig.Child("bar", row.gameObject).AddComponent<Slider>();
                row.slider.maxValue = 8;
                row.GameObject = Enumerable.Range(0, 5).Select(j => HeroRig.Child("part" + j, row.gameObject)).ToArray();
                row.GameObject[2] = page;
                return row.gameObject;
            }).ToArray();
        });
    }
}
