// The boot screen as its scene holds it: a Save_android with its Save (and that Save's frame-counter Text) and the
// `game` object that comes on once the first-run save data is there.
using UnityEngine;
using UnityEngine.UI;

public class BootScene
{
    public Save_android Boot;
    public GameObject Game;

    public BootScene()
    {
        Host.Load(() =>
        {
            GameObject canvas = new GameObject("Canvas");
            Text fps = new GameObject("fps").AddComponent<Text>();
            fps.transform.SetParent(canvas.transform);
            Save save = new GameObject("Save").AddComponent<Save>();
            save.text = fps;
            Game = new GameObject("game");
            Game.SetActive(false);
            Boot = new GameObject("Save_android").AddComponent<Save_android>();
            Boot.save = save;
            Boot.game = Game;
        });
    }
}
