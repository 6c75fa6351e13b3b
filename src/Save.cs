/*
 * Holds the save-file helpers and data classes for a Unity game, plus an on-screen frame counter.
 * The SaveDataPath overloads build a path under Application.persistentDataPath, call
 * IOHelper.CreateDirectory, then hand the object to IOHelper.SetData. The matching Load methods
 * rebuild the same path and cast IOHelper.GetData's result to the requested type. Card lists, stat
 * tables and the Data overload for TestClass use the Data folder with a .dll extension. Int
 * arrays, Progress, Role and the persistent TestClass use the Save folder with .sav. Every save or
 * load overwrites the shared static dirpath and filename, so they hold whichever path was used
 * last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Save : MonoBehaviour
{
    /// <summary>
    /// Fps writes the frame count into this label each time a counting window closes, so it must be
    /// assigned before the first second of play has elapsed.
    /// </summary>
    public Text text;
    private void Awake(){
        // Asks Unity to cap rendering at 90 frames per second, which bounds the numbers Fps shows
        // whenever the cap is honored.
        Application.targetFrameRate = 90;
    }
     
    private void Update(){
        Fps();
    }
    private int frames = 0;
    /// <summary>
    /// Seconds accumulated since the last display; compared against 1 to close each counting
    /// window.
    /// </summary>
    private float counta = 0;
    /// <summary>
    /// Each frame before the window fills adds its deltaTime and one frame. The frame that finds
    /// counta at 1 or more adds itself, shows the total and restarts both counters. For example, at
    /// a steady 60 fps about 60 frames bring counta to 1, and the frame after that displays about
    /// 61 because it counts itself too.
    /// </summary>
    private void Fps(){
        if(counta >= 1){
            frames++;
            counta = 0;
            text.text = frames.ToString();
            frames = 0;
        }else{
            counta += Time.deltaTime;
            frames += 1;
        }
    }

    /// <summary>
    /// Wraps a list of Attack objects so the list can be passed to IOHelper as one object;
    /// GetAttack returns the same list reference that Attacks holds.
    /// </summary>
    public class TestClass
    {
        public List<Attack> Attacks; //攻撃力の情報もってるクラスなの
        public TestClass(List<Attack> attacks)
        {
            Attacks = attacks;
        }
        public List<Attack> GetAttack()
        {
            return Attacks;
        }
    }

    //セーブデータパスの中身
    //Comment just order program arranged
    //・プログラムの並びと同じようにしている
    public class states{
        public int[] ATK;
        public int[] CRT;
        public int[] CHD;
        public int[] BLC;
        public int[] AAG;
        public int[] EXP;
        public int[] HP;

        /// <summary>
        /// Parameters bind by position, in the order EXP, ATK, CRT, CHD, BLC, AAG, HP, which
        /// differs from the field order. The arrays are stored by reference, so later changes by
        /// the caller show through the getters.
        /// </summary>
        public states(int[] exp, int[] atk, int[] crt, int[] chd, int[] blc, int[] aag, int[] hp)
        {
            ATK = atk;
            CRT = crt;
            CHD = chd;
            BLC = blc;
            AAG = aag;
            EXP = exp;
            HP = hp;
        }

        public int[] GetATK(){
            return ATK;
        }
        public int[] GetCHD(){
            return CHD;
        }
        public int[] GetCRT(){
            return CRT;
        }
        public int[] GetBLC(){
            return BLC;
        }
        public int[] GetAAG(){
            return AAG;
        }
        public int[] GetEXP(){
            return EXP;
        }
        public int[] GetHP(){
            return HP;
        }

    }

    /// <summary>
    /// Four chapter flag arrays that are saved together as one object. Reset_Progress gives them
    /// 11, 11, 11 and 4 entries, but the constructor accepts any lengths, including null.
    /// </summary>
    public class Progress
    {
        public bool[] _chapter_0_0;
        public bool[] _chapter_0_1;
        public bool[] _chapter_1_0;
        public bool[] _chapter_1_1;

        public Progress(bool[] chapter_0_0, bool[] chapter_0_1, bool[] chapter_1_0, bool[] chapter_1_1)
        {
            _chapter_0_0 = chapter_0_0;
            _chapter_0_1 = chapter_0_1;
            _chapter_1_0 = chapter_1_0;
            _chapter_1_1 = chapter_1_1;
        }

        public bool[] GetChapter_0_0()
        {
            return _chapter_0_0;
        }
        public bool[] GetChapter_0_1()
        {
            return _chapter_0_1;
        }
        public bool[] GetChapter_1_0()
        {
            return _chapter_1_0;
        }
        public bool[] GetChapter_1_1()
        {
            return _chapter_1_1;
        }


    }

    /// <summary>
    /// Wraps a single flag array so it can be saved through the Role overload of SaveDataPath;
    /// Reset_Role writes 16 entries.
    /// </summary>
    public class Role
    {
        public bool[] _RoleAble;

        public Role(bool[] RoleAble)
        {
            _RoleAble = RoleAble;
        }

        public bool[] GetRoleAble()
        {
            return _RoleAble;
        }

    }

    public static string dirpath;
    public static string filename;

    /// <summary>
    /// Builds a new list of 15 Attack entries from constant values on every call. IOHelper is not
    /// called and dirpath and filename stay unchanged, and since each call returns a new list,
    /// callers can modify it without affecting later calls.
    /// </summary>
    public static List<Attack> LoadDataPath()
    {
        List<Attack> _Attacks = new List<Attack>();
        _Attacks.Add(new Attack(10100, 0.35f, 0.35f, 11, 0, "normal1", false, false));
        _Attacks.Add(new Attack(10200, 0.25f, 0.6f, 16, 1, "normal2", false, false));
        _Attacks.Add(new Attack(10300, 0.25f, 0.6f, 20, 2, "normal3", false, false));
        _Attacks.Add(new Attack(10400, 0.35f, 0.3f, 39, 3, "normal4", false, false));
        _Attacks.Add(new Attack(20310, 0.8f, 0.5f, 9, 0, "specail4-1", false, false));
        _Attacks.Add(new Attack(20320, 1f, 0.5f, 22, 0, "specail4-2", false, false));
        _Attacks.Add(new Attack(30010, 0.45f, 0.6f, 44, 0, "urgent1", true, false));
        _Attacks.Add(new Attack(30020, 0.5f, 0.65f, 16, 0, "unique2", false, false));
        _Attacks.Add(new Attack(30021, 0.6f, 0.55f, 8, 0, "fireTornado", false, false));
        _Attacks.Add(new Attack(30022, 0.9f, 0.6f, 101, 0, "firePuunch", false, false));
        _Attacks.Add(new Attack(20110, 0.5f, 0.65f, 63, 0, "fireCiecle", true, false));
        _Attacks.Add(new Attack(20120, 1f, 0.5f, 49, 0, "3ppunch", false, false));
        _Attacks.Add(new Attack(20210, 0.5f, 0.5f, 49, 0, "iceTornnado", true, false));
        _Attacks.Add(new Attack(20220, 0.5f, 0.5f, 134, 0, "fireBall", true, false));
        _Attacks.Add(new Attack(40100, 1f, 1f, 32, 0, "bear_role", false, false));

        return _Attacks;
    }
    /// <summary>
    /// Writes a TestClass to Data/&lt;fileName&gt;.dll. SavePersistentDataPath is the writer whose
    /// Save/.sav path matches what LoadPersistentDataPath reads.
    /// </summary>
    public static void SaveDataPath(string fileName, TestClass savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Data";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".dll";

        IOHelper.SetData(filename, savedate);
    }

    /// <summary>
    /// Reads Data/&lt;fileName&gt;.dll and casts the result to List&lt;Card&gt;; if a stored object
    /// of another type is found, the explicit cast throws InvalidCastException. With
    /// "Savedate_cards" this reads what SaveData_Cards writes.
    /// </summary>
    public static List<Card> LoadDataPath_Cards(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Data";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".dll";
        return (List<Card>)IOHelper.GetData(filename, typeof(List<Card>));
    }
    /// <summary>
    /// Same Data/.dll path scheme as the card loader; with "Savedate_states" it reads the table
    /// that SaveData_States writes.
    /// </summary>
    public static states LoadDataPath_States(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Data";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".dll";
        return (states)IOHelper.GetData(filename, typeof(states));
    }

    //int配列にも対応
    public static void SaveDataPath(string fileName, int[] savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";

        IOHelper.SetData(filename, savedate);
    }
    public static int[] LoadDataPath_IntArray(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";
        return (int[])IOHelper.GetData(filename, typeof(int[]));

    }
     /// <summary>
     /// Stores a Progress object at Save/&lt;fileName&gt;.sav. SaveData_Progress and Reset_Progress
     /// both pass "Savedate_progress", so they overwrite the same file.
     /// </summary>
     public static void SaveDataPath(string fileName, Progress savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";

        IOHelper.SetData(filename, savedate);
    }
    /// <summary>
    /// Stores a Role object at Save/&lt;fileName&gt;.sav; Reset_Role and SaveData_Role both target
    /// "Savedate_Role".
    /// </summary>
    public static void SaveDataPath(string fileName, Role savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";

        IOHelper.SetData(filename, savedate);
    }

    /// <summary>
    /// Writes an all-false Progress with chapter arrays of 11, 11, 11 and 4 entries to
    /// Savedate_progress, replacing any saved chapter flags.
    /// </summary>
    public void Reset_Progress(){
        bool[] countA = new bool[11]{
                    false,false,false,false,false,
                    false,false,false,false,false,
                    false
                    };
        bool[] countB = new bool[11]{
                    false,false,false,false,false,
                    false,false,false,false,false,
                    false
                    };
        bool[] countC = new bool[11]{
                    false,false,false,false,false,
                    false,false,false,false,false,
                    false
                    };
        bool[] countD = new bool[4]{
                    false,false,false,false
                    };
        bool[] countE = new bool[16]{
            false,false,false,false,
            false,false,false,false,
            false,false,false,false,
            false,false,false,false
        };

        for(int i = 0; i < countE.Length; i++){
            countE[i] = false;
        }       
        var _progress = new Progress(countA, countB, countC, countD);
        SaveDataPath("Savedate_progress" ,_progress);
    }

    /// <summary>
    /// Overwrites Savedate_Role with 16 false flags through the Role overload.
    /// </summary>
    public void Reset_Role(){
        bool [] role = new bool[16]{
            false,false,false,false,
            false,false,false,false,
            false,false,false,false,
            false,false,false,false
        };
        for(int i = 0; i < role.Length; i++){
            role[i] = false;
        }
        var _role = new Role(role);
        SaveDataPath("Savedate_Role" ,_role);
    }

    /// <summary>
    /// Static counterpart of Reset_Progress that takes caller-supplied arrays. They go into the
    /// Progress object by reference before being written, and
    /// LoadDataPath_Progress("Savedate_progress") reads them back.
    /// </summary>
    public static void SaveData_Progress(bool[] chapter_0_0,bool[] chapter_0_1,bool[] chapter_1_0,bool[] chapter_1_1){
        var _progress = new Progress(chapter_0_0, chapter_0_1, chapter_1_0, chapter_1_1);
        SaveDataPath("Savedate_progress" ,_progress);
    }
    /// <summary>
    /// Wraps the flags in a Role and writes them to Save/Savedate_Role.sav, the file that
    /// LoadDataPath_Role("Savedate_Role") reads.
    /// </summary>
    public static void SaveData_Role(bool[] _role){
        var _progress = new Role(_role);
        SaveDataPath("Savedate_Role" ,_progress);
    }
    /// <summary>
    /// Reads Save/&lt;fileName&gt;.sav and casts the result to Progress; this loader does not call
    /// CreateDirectory, unlike the writers.
    /// </summary>
    public static Progress LoadDataPath_Progress(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";
        return (Progress)IOHelper.GetData(filename, typeof(Progress));

    }

    public static Role LoadDataPath_Role(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";
        return (Role)IOHelper.GetData(filename, typeof(Role));

    }
    /// <summary>
    /// Reads a TestClass from Save/&lt;fileName&gt;.sav, the path SavePersistentDataPath writes,
    /// and returns it after logging.
    /// </summary>
    public static TestClass LoadPersistentDataPath(string fileName)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";

        TestClass outputSaveDate = (TestClass)IOHelper.GetData(filename, typeof(TestClass));

        //確認用
        Debug.Log(outputSaveDate.Attacks);

        return outputSaveDate;
    }

    /// <summary>
    /// Private instance writer; its Save folder and .sav extension match LoadPersistentDataPath,
    /// unlike the static TestClass overload.
    /// </summary>
    void SavePersistentDataPath(string fileName, TestClass savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Save";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".sav";

        IOHelper.SetData(filename, savedate);
    }

    //デバッグ用
    public void Do(){
        Reset_Progress();
        SaveData_Cards();
        SaveData_States();
        Reset_Role();
    }

    /// <summary>
    /// カードのリストを.dllファイルに保存する
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="savedate">保存するデータ</param>
    public static void SaveDataPath(string fileName, List<Card> savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Data";
        IOHelper.CreateDirectory(dirpath);

        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".dll";
        IOHelper.SetData(filename, savedate);
    }

    /// <summary>
    /// Builds 16 default cards in four groups of 4, 5, 4 and 3 and writes them to
    /// Data/Savedate_cards.dll, replacing any earlier list. Only "heal" and "healing" pass a
    /// negative fourth argument.
    /// </summary>
    public void SaveData_Cards()
    {
        List<Card> card = new List<Card>();
        //patty 1
        card.Add(new Card("Waves", "foward attack", 1, 107, 1, 0.2f, 0.5f, false, false));
        card.Add(new Card("trangle", "foward attack", 1, 71, 1, 0.2f, 0.5f, true, false));
        card.Add(new Card("Acceptive", "area Acceptive", 1, 70, 1, 0.2f, 0.5f, false, false));
        card.Add(new Card("heal", "area Acceptive", 1, -200, 1, 0.2f, 0.5f, false, false));

        //patty 2
        card.Add(new Card("shieden", "foward attack", 1, 818, 4, 0.2f, 0.5f, false, false));
        card.Add(new Card("Flash", "foward attack", 1, 468, 2, 1f, 0.01f, false, false));
        card.Add(new Card("Jikenkiri", "area attack", 1, 60, 2, 1f, 0.5f, false, false));
        card.Add(new Card("boom", "foward attack", 1, 368, 2, 0.2f, 0.5f, true, false));
        card.Add(new Card("healing", "foward attack", 1, -15, 2, 0.2f, 0.5f, false, false));

        //role 1
        card.Add(new Card("shreaten", "area Acceptive", 0, 174, 3, 0.2f, 0.5f, false, true));
        card.Add(new Card("BlackHole", "foward attack", 0, 44, 3, 0.2f, 0.5f, false, false));
        card.Add(new Card("phoenix", "foward attack", 0, 26, 3, 0.2f, 0.5f, false, false));
        card.Add(new Card("musoutensei", "foward attack", 0, 100, 4, 0.2f, 0.5f, false, false));

        //role 2
        card.Add(new Card("FireBall", "foward attack", 0, 270, 4, 0.2f, 0.5f, false, false));
        card.Add(new Card("Brear", "tranform attack", 0, 112, 4, 0.2f, 0.5f, false, false));
        card.Add(new Card("SevenFlash", "foward attack", 0, 226, 5, 1f, 0.01f, false, false));

        SaveDataPath("Savedate_cards", card);
    }


    /// <summary>
    /// Unlike the other SaveDataPath overloads this one is an instance method, so it can only be
    /// reached through a Save component; it writes the states object to Data/&lt;fileName&gt;.dll.
    /// </summary>
    public void SaveDataPath(string fileName, states savedate)
    {
        //入材パス取り出し
        dirpath = Application.persistentDataPath + "/Data";
        IOHelper.CreateDirectory(dirpath);
        //ファイルの情報取り出し
        filename = dirpath + "/" + fileName + ".dll";
        IOHelper.SetData(filename, savedate);
    }

    /// <summary>
    /// Builds the stat tables and writes them to Data/Savedate_states.dll. Five tables have 9
    /// entries, exp has 15 and HP has 16, so code that indexes them by one shared level must check
    /// each array's own length.
    /// </summary>
    public void SaveData_States()
    {
        int[] aag = new int[9] {
            96, 98, 102, 104, 106,
            109, 111, 113, 116
            };
        int[] atk = new int[9] {
            5, 10, 13, 19, 24,
            28, 31, 33, 35
            };
        int[] chd = new int[9] {
            50, 70, 80, 100, 110,
            120, 125, 140, 150
            };

        int[] crt = new int[9] {
            84, 87, 90, 93, 96,
            100, 103, 106, 110
            };

        int[] blc = new int[9] {
            0, 2, 4, 6, 8,
            12, 14, 16, 20
            };

        int[] exp = new int[15] {
            4000, 8000, 12000, 16000, 20000,
            26000, 32000, 42000, 45000, 48000,
            51000, 54000, 62000, 72000, 88500
            };
        // Rises by 65 per step over the first nine entries (650 to 1170), then by 100 up to 1670,
        // then by 130 and 200.
        int[] HP = new int[16] {
            650, 715, 780, 845,
            910, 975, 1040, 1105,
            1170, 1270, 1370, 1470,
            1570, 1670, 1800, 2000
            };
        //セーブするパスに入るためのやつ
        states savestates = new states(exp, aag, atk, chd, crt, blc, HP);
        SaveDataPath("Savedate_states", savestates);
    }
}
