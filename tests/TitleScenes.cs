// Title-screen and settlement scenes for TitleTests: each builder makes the objects a page's scene holds and wires
// its Inspector fields and UI events.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class TitleScenes
{
    /// <summary>
    /// Creates a named object, parents it only when a parent is given, then sets its own active
    /// flag; a child made active under an inactive parent still stays inactive in the hierarchy.
    /// </summary>
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }
    public static T Ui<T>(string name, Transform parent = null) where T : Component { return Go(name, parent).AddComponent<T>(); }
    /// <summary>
    /// Names get an index suffix, so Gos(3, "page") gives page0, page1 and page2; n of zero gives
    /// an empty array.
    /// </summary>
    public static GameObject[] Gos(int n, string name, Transform parent = null, bool active = true) { return Enumerable.Range(0, n).Select(i => Go(name + i, parent, active)).ToArray(); }
    /// <summary>
    /// Each component sits on its own new object, built through Gos with no parent passed on to
    /// active state, so all start active.
    /// </summary>
    public static T[] Uis<T>(int n, string name, Transform parent = null) where T : Component { return Gos(n, name, parent).Select(g => g.AddComponent<T>()).ToArray(); }
    /// <summary>
    /// Every button object also gets an Image, added after the Button; these objects are always
    /// created at the scene root.
    /// </summary>
    public static Button[] Buttons(int n, string name) { Button[] b = Uis<Button>(n, name); foreach (Button x in b) x.gameObject.AddComponent<Image>(); return b; }
    /// <summary>
    /// Sprites are named s0 to s(n-1), so Sprites(4) yields s0, s1, s2, s3.
    /// </summary>
    public static Sprite[] Sprites(int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = "s" + i }).ToArray(); }

    /// <summary>
    /// Save runs Do on a throwaway object; Object.Destroy only removes that object at the end of
    /// the frame, so it still exists for the rest of this one.
    /// </summary>
    public static void FirstRun() { Save s = Go("Save").AddComponent<Save>(); s.Do(); Object.Destroy(s.gameObject); }
    public static int[] Read(string file) { return Save.LoadDataPath_IntArray(file); }

    /// <summary>
    /// GameObject.Find only sees active objects, so an inactive "Main Camera" is not reused and a
    /// second one is made; the new one is tagged MainCamera so Camera.main can return it.
    /// </summary>
    public static GameObject Camera()
    {
        GameObject cam = GameObject.Find("Main Camera");
        if (cam != null) return cam;
        cam = Go("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// All fields are assigned inside the callback handed to Host.Load, so they stay null until
    /// that callback has run.
    /// </summary>
    public class TitleMenu
    {
        public menuControle Controle;
        public Animator[] Pages;
        public GameObject[] Windows;
        public GameObject PressKey;

        public TitleMenu(bool child = false)
        {
            Host.Load(() =>
            {
                // The prompt starts inactive and hangs under a "Back" object that is itself a
                // child of the camera.
                PressKey = Go("press any key to continue_0", Go("Back", Camera().transform).transform, false);
                PressKey.AddComponent<Animator>();
                Go("chapters").AddComponent<NewChapterControle>();
                GameObject go = Go("menu");
                // With child set, a MenuControleChild is stored in the menuControle field, so that
                // type must derive from menuControle.
                Controle = child ? go.AddComponent<MenuControleChild>() : go.AddComponent<menuControle>();
                // Three active page animators and three inactive windows go under the menu object
                // and are handed to the controller as its two arrays.
                Pages = Uis<Animator>(3, "page", go.transform);
                Windows = Gos(3, "window", go.transform, false);
                Controle.animators = Pages;
                Controle.gameObjects = Windows;
                Controle.LoadingGameObject = Host.Prefab("Loading");
            });
        }
    }

    public static OptionControle Options()
    {
        // Stays null until the Host.Load callback assigns it, and that value is what gets
        // returned.
        OptionControle o = null;
        Host.Load(() =>
        {
            o = Go("Options").AddComponent<OptionControle>();
            o.gameObject.AddComponent<AudioSource>();
            o.audioMixer = new AudioMixer();
            o.sliders = Uis<Slider>(2, "volume");
            // Both volume sliders get -80 as their lowest value.
            foreach (Slider s in o.sliders) s.minValue = -80f;
            // Slider 0 drives music volume and slider 1 effect volume.
            o.sliders[0].onValueChanged.AddListener(o.SetMusicVolume);
            o.sliders[1].onValueChanged.AddListener(o.SetEffectVolume);
            o.toggles = Uis<Toggle>(7, "toggle");
            // The order of this array fixes the wiring: toggle0 calls SetInputView, toggle1
            // SetUIshakeView, and so on up to toggle6, which calls SetInpurABCView.
            var views = new UnityEngine.Events.UnityAction<bool>[] { o.SetInputView, o.SetUIshakeView, o.SetDpscheckView, o.SetArrowView, o.SetNextView, o.SetInpurHelpView, o.SetInpurABCView };
            // The bound of 7 matches the lengths of both the toggle array and the handler array.
            for (int i = 0; i < 7; i++) o.toggles[i].onValueChanged.AddListener(views[i]);
        });
        return o;
    }

    public static TalentsControle Talents()
    {
        TalentsControle t = null;
        Host.Load(() =>
        {
            t = Go("talents").AddComponent<TalentsControle>();
            // Sprites, talent icons, lock icons and selection markers all have twelve entries;
            // slots, plus marks and level marks have three.
            t.sprites = Sprites(12);
            t.talentIcons = Buttons(12, "talent");
            t.talentIcons_lock = Buttons(12, "lock");
            t.selectedIcon = Gos(12, "selected");
            t.buttons = Buttons(3, "slot");
            foreach (Button b in t.buttons) b.gameObject.AddComponent<MouseOver>();
            t.plus = Gos(3, "plus");
            t.lv = Gos(3, "lv");
            t.window = Ui<Animator>("window");
            t.star_amouts = Ui<Text>("stars");
            t.star_ob = Go("buyStar");
            // The confirm window starts inactive.
            t.enterWindow = Go("enter", null, false);
        });
        return t;
    }

    public static LoadResource Counter(LoadResource.Resource kind)
    {
        LoadResource r = null;
        Host.Load(() =>
        {
            // The object is named after the enum value, and its only Text is a child called
            // "amount".
            r = Go(kind.ToString()).AddComponent<LoadResource>();
            r._resource = kind;
            r._text = new[] { Ui<Text>("amount", r.transform) };
        });
        return r;
    }

    /// <summary>
    /// Unlike most builders this one does not go through Host.Load, so the pickup exists as soon as
    /// the call returns; it gets a trigger collider, particle system, audio source and a "sparkle"
    /// prefab for its destroy effect.
    /// </summary>
    public static MoveToParent Pickup(Vector3 at, int gold)
    {
        MoveToParent m = Go("gold").AddComponent<MoveToParent>();
        m.transform.position = at;
        m.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        m.particle = m.gameObject.AddComponent<ParticleSystem>();
        m.audioSource = m.gameObject.AddComponent<AudioSource>();
        m.perfab_destroy = Host.Prefab("sparkle");
        m.glod = gold;
        return m;
    }

    public class DeckPage
    {
        public cardsBuliding Library;
        public CardsButtons Slots;
        /// <summary>
        /// Evaluated anew on each read; GetComponentsInChildren without an argument skips inactive
        /// children and includes the stock object itself.
        /// </summary>
        public card[] Stock => Library._LibCardFrame_all.GetComponentsInChildren<card>();

        public DeckPage()
        {
            Host.Load(() =>
            {
                Library = Go("library").AddComponent<cardsBuliding>();
                Library.gameObject.AddComponent<Animator>();
                Library.sprites = Sprites(16);
                Library._tips = Ui<TipsControle>("tips");
                // Card sets amoutCound to true on both prefabs; only card has it turned back to
                // false, so card2 keeps true.
                Library.card2 = Card("2");
                Library.card = Card("1");
                Library.card.GetComponent<card>().amoutCound = false;
                Library._handCardFrame_all = Go("hand");
                Library._LibCardFrame_all = Go("stock");
                // The save button object starts inactive.
                Library.button = Go("save", null, false);
                Slots = Go("slots").AddComponent<CardsButtons>();
                Slots.buttons = Buttons(4, "slot");
                foreach (Button b in Slots.buttons) b.gameObject.AddComponent<MouseOver>();
                Slots.pluss = Gos(4, "plus");
                Slots.sprites = Sprites(4);
                Slots._library = Library.gameObject;
            });
        }

        static GameObject Card(string name)
        {
            GameObject p = Host.Prefab(name);
            p.AddComponent<Button>();
            p.AddComponent<Image>();
            card c = p.AddComponent<card>();
            c.amoutCound = true;
            // Each card gets two extra prefab objects, x1 and x2, each carrying a child component.
            c._GameObject = Enumerable.Range(1, 2).Select(i => { GameObject b = Host.Prefab("x" + i); b.AddComponent<child>(); return b; }).ToArray();
            return p;
        }
    }

    public static comboStatesControle Combos()
    {
        comboStatesControle page = null;
        Host.Load(() =>
        {
            page = Go("combos").AddComponent<comboStatesControle>();
            // The buttons, unlock markers and lines each have fifteen entries.
            page.buttons = Gos(15, "button");
            page.spriteRenderers = Gos(15, "unlocked");
            page.buttonsVisible = Gos(15, "line");
            // Only the third line (index 2) gets a HideGameObject, whose list holds one inactive
            // "lesson" object.
            HideGameObject hide = page.buttonsVisible[2].AddComponent<HideGameObject>();
            hide.HideObjs = new[] { Go("lesson", null, false) };
            page.text = Ui<Text>("points");
        });
        return page;
    }

    public class ChapterPage
    {
        public NewChapterControle Select;
        public ChapterControle Hard;
        public GameObject[] Backgrounds;

        public ChapterPage(int stages)
        {
            Host.Load(() =>
            {
                Select = Go("chapters").AddComponent<NewChapterControle>();
                // One stage button is made per requested stage, so stages of zero gives an empty
                // array.
                Select.buttons_capter = Buttons(stages, "stage");
                Hard = Go("hard").AddComponent<ChapterControle>();
                // All five backgrounds start inactive, each with a SpriteRenderer child named
                // "art", and are handed to the hard-mode controller in index order 0 to 4.
                Backgrounds = Gos(5, "background", null, false);
                foreach (GameObject b in Backgrounds) Ui<SpriteRenderer>("art", b.transform);
                Hard._background_0 = Backgrounds[0]; Hard._background_1 = Backgrounds[1]; Hard._background_2 = Backgrounds[2];
                Hard._background_3 = Backgrounds[3]; Hard._background_4 = Backgrounds[4];
            });
        }
    }

    public static evaluateControle Rating(int stage)
    {
        // Built immediately, not through Host.Load, with seven grade objects as children of the
        // rating object.
        evaluateControle e = Go("rating").AddComponent<evaluateControle>();
        e.number = stage;
        e._evaluates = Gos(7, "grade", e.transform);
        return e;
    }

    public static CapterSelect Marker(SettleControle.Stage stage, Vector3 at)
    {
        CapterSelect m = null;
        Host.Load(() =>
        {
            m = Go("marker").AddComponent<CapterSelect>();
            m.transform.position = at;
            m.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            m._stage = stage;
            // Six part objects and three particle systems are children of the marker, which also
            // has a trigger collider.
            m.gameObjects = Gos(6, "part", m.transform);
            m.particles = Uis<ParticleSystem>(3, "particle", m.transform);
            m.animator = m.gameObject.AddComponent<Animator>();
        });
        return m;
    }

    public static GameObject Player(Vector3 at)
    {
        // The collider here is not a trigger and no Rigidbody is added.
        GameObject p = Go("Player");
        p.tag = "Player";
        p.transform.position = at;
        p.AddComponent<BoxCollider2D>();
        return p;
    }

    // A stage scene with the stage clock, the stats panel, the card meters and the settlement under the camera.
    public class Settlement
    {
        public GameControle Game;
        public SettleControle Settle;
        public statesControle Stats;
        public GameObject[] Ranks;

        public Settlement(HeroRig hero = null)
        {
            Host.Load(() =>
            {
                // The stats page is built in both branches.
                Stats = new StatsPage().States;
                // Without a hero the card meters, an inactive combo object with a PointControle
                // and a settlement under the camera are built here; with a hero its Settle and
                // Game are reused as they are.
                if (hero == null)
                {
                    CardsCharge charge = Go("cardsCharge").AddComponent<CardsCharge>();
                    charge.Slider = Ui<Slider>("draw");
                    charge.Slider_2 = Ui<Slider>("transform");
                    charge.go_combo = Go("combo", null, false);
                    charge.go_combo.AddComponent<PointControle>();
                    Settle = HeroRig.BuildSettle(Camera());
                    Game = Go("Scripts").AddComponent<GameControle>();
                    Game.settle = Settle;
                }
                else
                {
                    Settle = hero.Settle;
                    Game = hero.Game;
                }
                // Ranks refers to the same array the settlement holds, not a copy.
                Ranks = Settle.evaluates;
            });
        }

        /// <summary>
        /// For each settlement text object, reads the second Text (index 1) of its PointControle.
        /// </summary>
        public string[] Scores => Settle.texts.Select(t => t.GetComponent<PointControle>().texts[1].text).ToArray();
        /// <summary>
        /// Takes the first active Text under the seventh rank (index 6); First throws
        /// InvalidOperationException when there is none.
        /// </summary>
        public string Reward => Ranks[6].GetComponentsInChildren<Text>().Select(t => t.text).First();
    }
}
