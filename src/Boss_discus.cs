/*
 * A boss enemy whose attacks run as long coroutine timelines chosen by its `_difficulty` value.
 * The main instance runs `TimeLine_easy`, `TimeLine_Hard` or `Test`, and partway through calls
 * `Transform`, which parks it at `_safePoint` and activates partner instances; each partner's own
 * difficulty then selects one of `Back_0` to `Back_4`. Every timeline is a fixed sequence of waits
 * and attack helpers such as `Puls`, `Jump`, `LineDash`, the square blasts and `SetColor` with
 * `CandysControle` cell patterns. Each helper starts its own coroutine, so several attacks overlap
 * in time and share fields such as `damage` and `targetGameObject`. Instances running a `Back_`
 * routine forward the damage they take to `_partner_2` every 25 frames, so their HP losses add up
 * in one place. Targets come from `_locations`, from the children of `Back_16` gathered in
 * `Start`, and from the candy object found there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using Cinemachine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;
public class Boss_discus : Boss
{
    /// <summary>
    /// Back_4 casts these values to int 0 to 3 to choose one of four variants for this instance;
    /// its switches match no case for any other value.
    /// </summary>
    public enum BackPartner{
        first,
        second,
        third,
        fourth
    }
    /// <summary>
    /// TurnDirection_0 indexes entries 0 to 3 by the numeric value of enemy.Direction and first
    /// moves entry 4 onto the boss, so the array order has to follow the enum order and entry 4
    /// must exist.
    /// </summary>
    public GameObject[] _directionControler;
    /// <summary>
    /// Fixed arena points used as jump and pulse targets; the timelines index it up to 11, so it
    /// needs at least twelve entries.
    /// </summary>
    public GameObject[] _locations;
    /// <summary>
    /// Entries 0 and 1 must carry a StartByCollider; CheckAreas copies their _area values into
    /// _row_Player and _col_Player.
    /// </summary>
    public GameObject[] _timeLines;
    /// <summary>
    /// Only DestroyOthers reads this array, calling Die on each element's Boss_discus.
    /// </summary>
    public GameObject[] _partner_3;
    /// <summary>
    /// _partner and _partner_1 are activated and started by Transform; _partner_2 receives
    /// forwarded damage and, in Back_4, is started through its boss_discus_1 component.
    /// </summary>
    public GameObject _partner;
    public GameObject _partner_1;
    public GameObject _partner_2;
    /// <summary>
    /// Set by a name lookup in Start; it is the source of _candy and also serves as a jump and
    /// pulse target.
    /// </summary>
    protected GameObject _Candy; 
    /// <summary>
    /// Public, so if the lookup in Start fails this keeps whatever reference it held before.
    /// </summary>
    public CandysControle _candy;
    private CircleCollider2D _CircleCollider2D;
    public bool waitForAnother = true;
    private List<GameObject> Locations;
    private GameObject _audioSource_00;
    /// <summary>
    /// HP snapshot from the last forward; DamageTransmit sends only the difference between it and
    /// InfactHP.
    /// </summary>
    private int Hp_now;
    /// <summary>
    /// Counts Update frames between forward checks and goes back to 0 at 25.
    /// </summary>
    private int congta;
    /// <summary>
    /// Stays false until a Back_ routine sets it, so only instances running those routines forward
    /// damage.
    /// </summary>
    private bool _ifPartner;
    public BackPartner backPartner;
    /// <summary>
    /// _row_Player and _col_Player hold the last CheckAreas result; both start at 0 and DashPlayer
    /// does nothing for values outside 0 to 3.
    /// </summary>
    private int _row_Player;
    private int _col_Player;
    /// <summary>
    /// The other Boss that crossboom hands the CrossBoom call to.
    /// </summary>
    public Boss boss;
    /// <summary>
    /// Runs on every Update. Once _ifPartner is set it counts frames and on each 25th compares
    /// InfactHP with the snapshot. For example, Hp_now 1000 and InfactHP 940 sends 60 to _partner_2
    /// and moves the snapshot to 940, so each point is forwarded once. When nothing changed the
    /// counter still resets, so checks stay 25 frames apart.
    /// </summary>
    private void DamageTransmit(){
        if (_ifPartner){
            congta ++;
            if (congta >= 25){
                congta = 0;
                if(Hp_now != InfactHP){
                    // The receiver subtracts this amount from its own InfactHP; this instance's HP
                    // stays lowered as well, so both bars drop.
                    _partner_2.GetComponent<Boss_discus>().DamageTransmit(Hp_now - InfactHP);
                    Debug.Log(Hp_now - InfactHP);
                    Hp_now = InfactHP;
                }
            }
        }
    }
    /// <summary>
    /// Applies forwarded damage: InfactHP falls by the amount as given and Die is called once it
    /// reaches zero or below. A negative amount raises HP.
    /// </summary>
    public void DamageTransmit(int _damage){
        InfactHP -= _damage;
        
        if (InfactHP <= 0)
        {
            Die();
        }
        // HP has already changed above, so an absent or destroyed HP bar only skips the display;
        // the empty catch swallows that exception.
        try{
            if(!_HPbar.activeSelf){
                _HPbar.SetActive(true);
            }
            _hpbar.ChangeHP(InfactHP,false);
        }
        catch{}
    }
    /// <summary>
    /// Called once from Start and branches on the _difficulty field. It has no Back_ cases, so a
    /// partner whose difficulty is a Back_ value starts nothing here and waits for Transform on
    /// another instance to call the public overload.
    /// </summary>
    private void StartTimeLine(enemy.difficulty difficulty){
        switch (_difficulty){
            default:
                break;
            case (enemy.difficulty.Normal):
                StartCoroutine(TimeLine_easy());
                break;
            case (enemy.difficulty.Abnormal):
                // Abnormal sets _damage_Plus before the hard timeline and keeps the handle in
                // coroutine, the field that TimeLine_Hard and Hard_0 later overwrite with their
                // successors.
                _damage_Plus = true;
                coroutine = StartCoroutine(TimeLine_Hard());
                break;
            case (enemy.difficulty.Unknown):
                StartCoroutine(Test());
                break;
        }  
    }
    /// <summary>
    /// Public entry that Transform uses to start partners. Besides the three main timelines it maps
    /// Back_0 to Back_4 onto their routines; any other difficulty starts nothing.
    /// </summary>
    public void StartTimeLine(){
        switch (_difficulty){
            default:
                break;
            case (enemy.difficulty.Normal):
                StartCoroutine(TimeLine_easy());
                break;
            case (enemy.difficulty.Abnormal):
                _damage_Plus = true;
                StartCoroutine(TimeLine_Hard());
                break;
            case (enemy.difficulty.Unknown):
                StartCoroutine(Test());
                break;
            case (enemy.difficulty.Back_0):
                StartCoroutine(Back_0());
                break;
            case (enemy.difficulty.Back_1):
                StartCoroutine(Back_1());
                break;
            case (enemy.difficulty.Back_2):
                StartCoroutine(Back_2());
                break;
            case (enemy.difficulty.Back_3):
                StartCoroutine(Back_3());
                break;
            case (enemy.difficulty.Back_4):
                StartCoroutine(Back_4());
                break;
        }  
    }
    /// <summary>
    /// Endless partner loop. road and road_1 are drawn once from _rand as 0 or 1, pick the branch
    /// of each section, and are both flipped at the end of every cycle, so consecutive cycles
    /// alternate sides. Setting _ifPartner makes Update start forwarding damage to _partner_2.
    /// </summary>
    IEnumerator Back_0()
    {
        _ifPartner = true;
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        // The first section spans 15 s: a shaking pulse to _locations[1], whose strike lands 3 s
        // after the call, then the inside blast 5 s in and the outside blast 10 s in.
        while(true)
        {
        //第一段
        Puls(_locations[1],true);
        yield return new WaitForSeconds(5);
        Square_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5);
        Square_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5);

        //第二段
        Puls(_locations[7],true);

        yield return new WaitForSeconds(6);
        if(road_1 == 0){
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
        }
        else{
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
        }
        //第三段
        yield return new WaitForSeconds(5);
        //第四段
        yield return new WaitForSeconds(8);

        // road picks mirrored routes: 0 jumps to _locations[7] and dashes right, 1 jumps to
        // _locations[5] and dashes left. Sections five and six test the same value, so the whole
        // cycle stays on one side.
        if(road == 0){
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            // Jump_0 sets the final position 0.9 s after the call, so the 1 s wait turns only
            // after landing; TurnDirection_0 needs 0.65 s, which the 0.7 s wait before LineDash
            // covers.
            Jump(_locations[7]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.right);
            yield return new WaitForSeconds(0.7f);
            LineDash(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(6);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
        }
        else{
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            Jump(_locations[5]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.left);
            yield return new WaitForSeconds(0.7f);
            LineDash(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(6);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
        }

        //第五段
        yield return new WaitForSeconds(1);
        // Section five moves along the same road: 0 lands on _locations[6] facing down, 1 lands on
        // _locations[4] facing up, ready for the dash of section six.
        if(road == 0){
            Jump(_locations[6]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.down);
        }
        else{
            Jump(_locations[4]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.up);
        }
        yield return new WaitForSeconds(3);

        //第六段
        yield return new WaitForSeconds(8);

        if(road == 0){
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(7);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            Puls(_locations[4],true);
            yield return new WaitForSeconds(4);
            // CheckPlayerArea copies the sampled areas after 0.05 s, and this same 0.05 s wait
            // comes before DashPlayer, which reads _row_Player or _col_Player to choose its jump
            // point.
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.down);
        }
        else{
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(7);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            SetColor(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            Puls(_locations[6],true);
            yield return new WaitForSeconds(4);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.up);
        }
    
        // Each cycle ends back on _locations[7] facing right before both route values flip.
        yield return new WaitForSeconds(8);
        Jump(_locations[7]);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.right);
        yield return new WaitForSeconds(1.5f);
        // Flipping both choices makes the next cycle take the opposite branch of every section.
        if(road == 0){
            road = 1;
        }
        else{
            road = 0;
        }
        if(road_1 == 0){
            road_1 = 1;
        }
        else{
            road_1 = 0;
        }
        }
    }
    /// <summary>
    /// Same cycle shape as Back_0, but every dash uses the other axis: it opens from _locations[3]
    /// without camera shake, pulses to _locations[5] in section three, dashes up or down where
    /// Back_0 goes left or right (and the reverse), and ends each cycle on _Candy facing up.
    /// </summary>
    IEnumerator Back_1()
    {   
        _ifPartner = true;
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        while(true)
        {
        DateTime dateTime1 = DateTime.Now;
            //第一段
            Puls(_locations[3],false);
            yield return new WaitForSeconds(5);
            Square_inside(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5);
            Square_outside(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5);

            //第二段
            yield return new WaitForSeconds(6);
            if(road_1 == 0){
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
            }
            else{
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
            }
            //第三段
            yield return new WaitForSeconds(5);
            // No wait follows this pulse directly, so its strike, 3 s after the call, lands inside
            // the 8 s pause of section four.
            Puls(_locations[5],false);

            //第四段
            yield return new WaitForSeconds(8);

            if(road == 0){
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                Jump(_locations[6]);
                yield return new WaitForSeconds(1f);
                TurnDirection(enemy.Direction.up);
                yield return new WaitForSeconds(0.7f);
                LineDash(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(6);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
            }
            else{
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                Jump(_locations[4]);
                yield return new WaitForSeconds(1f);
                TurnDirection(enemy.Direction.down);
                yield return new WaitForSeconds(0.7f);
                LineDash(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(6);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
            }

            //第五段
            yield return new WaitForSeconds(1);
            // road 0 lands on _locations[7] here, then in section six pulses to [5] and dashes
            // left; road 1 mirrors this with [5], [7] and a right dash.
            if(road == 0){
                Jump(_locations[7]);
                yield return new WaitForSeconds(1f);
                TurnDirection(enemy.Direction.right);
            }
            else{
                Jump(_locations[5]);
                yield return new WaitForSeconds(1f);
                TurnDirection(enemy.Direction.left);
            }
            yield return new WaitForSeconds(3);

            //第六段
            yield return new WaitForSeconds(8);

            if(road == 0){
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(7);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                Puls(_locations[5],false);
                yield return new WaitForSeconds(4);
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.left);
            }
            else{
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(7);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                SetColor(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3);
                Puls(_locations[7],false);
                yield return new WaitForSeconds(4);
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.right);
            }
            yield return new WaitForSeconds(8);
            Jump(_Candy);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.up);
            yield return new WaitForSeconds(1.5f);
            if(road == 0){
                road = 1;
            }
            else{
                road = 0;
            }
            if(road_1 == 0){
                road_1 = 1;
            }
            else{
                road_1 = 0;
            }
        }
    }
    /// <summary>
    /// One-shot partner sequence. It runs pulses, paired blasts and area-aimed dashes on sides
    /// picked by road, then jumps to _locations[0] and runs Transform to bring in the next
    /// partners. It then parks on _Candy and deactivates. The first half acts on road 0 and the
    /// second on road 1, so the two halves dash on opposite sides.
    /// </summary>
    IEnumerator Back_2()
    {
        _ifPartner = true;
        int road = _rand.Next(2);
        int roa_0 = _rand.Next(2);
        Puls(_locations[3]);
        yield return new WaitForSeconds(5);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        CheckPlayerArea();
        yield return new WaitForSeconds(0.05f);
        // The dash follows the area sampled 0.05 s earlier; road picks right or left.
        if(road == 0){
            DashPlayer(enemy.Direction.right);
        }
        else
        {
            DashPlayer(enemy.Direction.left);
        }
        yield return new WaitForSeconds(7);
        // JumpAndDash goes to _locations[7] or [5] and dashes the same way as the sampled dash
        // before it.
        if(road == 0){
            JumpAndDash(_locations[7],enemy.Direction.right);
        }
        else
        {
            JumpAndDash(_locations[5],enemy.Direction.left);
        }
        yield return new WaitForSeconds(7);
        if(road == 0){
            Puls(_locations[1]);
        }
        else
        {
            Puls(_locations[3]);
        }
        yield return new WaitForSeconds(5);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(10);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        CheckPlayerArea();
        yield return new WaitForSeconds(0.05f);
        if(road == 1){
            DashPlayer(enemy.Direction.right);
        }
        else
        {
            DashPlayer(enemy.Direction.left);
        }
        yield return new WaitForSeconds(8);
        if(road == 1){
            JumpAndDash(_locations[7],enemy.Direction.right);
        }
        else
        {
            JumpAndDash(_locations[5],enemy.Direction.left);
        }
        yield return new WaitForSeconds(8);  
        if(road == 1){
            Puls(_locations[1]);
        }
        else
        {
            Puls(_locations[3]);
        }  
        yield return new WaitForSeconds(6);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(11);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        clock.SetClocks(0,5,"CandyRocks");
        yield return new WaitForSeconds(7);
        // The closing run jumps to _locations[1] for blasts and a pulse to [10], then to [2] for a
        // pulse to [11] and one to [8], before the hand-off from [0].
        Jump(_locations[1]);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[10]);
        yield return new WaitForSeconds(6);
        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        yield return new WaitForSeconds(2f);
        Jump(_locations[2]);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[11]);
        yield return new WaitForSeconds(6);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[8]);
        yield return new WaitForSeconds(6);
        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        Jump(_locations[0]);
        yield return new WaitForSeconds(1f);
        // Transform spends 5.5 s plus one frame before it moves this boss to _safePoint and
        // disables its collider. The 10 s wait outlasts that, so the lines below run afterward and
        // override those settings.
        StartCoroutine(Transform());
        yield return new WaitForSeconds(10);
        _CircleCollider2D.enabled = true;
        SpriteRenderer.enabled = true;
        gameObject.transform.position = _Candy.transform.position;
        // Deactivating the object also stops every coroutine still running on it, including
        // helpers started above.
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Back_2 moved to the other axis: dashes go up or down instead of right or left. Pulses target
    /// _locations[1], [0], [2], [8], [9] and [10] without camera shake. The hand-off jump goes to
    /// _locations[2] before Transform, with the same closing order.
    /// </summary>
    IEnumerator Back_3()
    {
        _ifPartner = true;
        int road = _rand.Next(2);
        int roa_0 = _rand.Next(2);
        Puls(_locations[1],false);
        yield return new WaitForSeconds(5);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        CheckPlayerArea();
        yield return new WaitForSeconds(0.05f);
        // As in Back_2, road 0 dashes one way in the first half and road 1 in the second, so the
        // halves are on opposite sides.
        if(road == 0){
            DashPlayer(enemy.Direction.up);
        }
        else
        {
            DashPlayer(enemy.Direction.down);
        }
        yield return new WaitForSeconds(7);
        if(road == 0){
            JumpAndDash(_locations[6],enemy.Direction.up);
        }
        else
        {
            JumpAndDash(_locations[4],enemy.Direction.down);
        }
        yield return new WaitForSeconds(7);
        if(road == 0){
            Puls(_locations[0],false);
        }
        else
        {
            Puls(_locations[2],false);
        }
        yield return new WaitForSeconds(9);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(6);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        CheckPlayerArea();
        yield return new WaitForSeconds(0.05f);
        if(road == 1){
            DashPlayer(enemy.Direction.up);
        }
        else
        {
            DashPlayer(enemy.Direction.down);
        }
        yield return new WaitForSeconds(8);
        if(road == 1){
            JumpAndDash(_locations[6],enemy.Direction.up);
        }
        else
        {
            JumpAndDash(_locations[4],enemy.Direction.down);
        }
        yield return new WaitForSeconds(8);  
        if(road == 1){
            Puls(_locations[0],false);
        }
        else
        {
            Puls(_locations[2],false);
        }  
        yield return new WaitForSeconds(10);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        clock.SetClocks(0,5,"CandyRocks");
        yield return new WaitForSeconds(7);
        Jump(_locations[3]);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[8],false);
        yield return new WaitForSeconds(6);
        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        yield return new WaitForSeconds(2f);
        Jump(_locations[0]);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[9],false);
        yield return new WaitForSeconds(6);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        Puls(_locations[10],false);
        yield return new WaitForSeconds(6);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        yield return new WaitForSeconds(3);
        Jump(_locations[2]);
        yield return new WaitForSeconds(1f);
        StartCoroutine(Transform());
        yield return new WaitForSeconds(10);
        _CircleCollider2D.enabled = true;
        SpriteRenderer.enabled = true;
        gameObject.transform.position = _Candy.transform.position;
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Four partners can run this routine with different backPartner values. backP picks each
    /// copy's pulse targets, dash direction and timing, so the four copies dash left, up, right and
    /// down. Only backP 0 returns to _Candy, runs Transform and starts _partner_2; the others end
    /// with a DeadLine cast. Every copy then moves to a corner point and deactivates.
    /// </summary>
    IEnumerator Back_4()
    {
        //第一段
        _ifPartner = true;
        DateTime dateTime1 = DateTime.Now;
        // A value outside 0 to 3 matches no case, so such a copy only waits through the shared
        // blasts.
        int backP = (int)backPartner;
        switch(backP)
        {
            case 0:
                Puls(_locations[8],false);
                break;
            case 1:
                Puls(_locations[9],false);
                break;
            case 2:
                Puls(_locations[10],false);
                break;
            case 3:
                // Case 3 uses the Puls default and shakes the camera; cases 0 to 2 pass false. The
                // same split holds in the later switches.
                Puls(_locations[11]);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(5);
        // The staggered starts keep the copies in step. Case 0 waits 0.05 + 4.5 s, case 1 waits
        // 1.5 + 0.05 + 3, case 2 waits 3 + 0.05 + 1.5 and case 3 waits 4.5 + 0.05. All total 4.55
        // s, so the dashes come 1.5 s apart but the next section starts together.
        switch(backP)
        {
            case 0:
                
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.left);
                yield return new WaitForSeconds(4.5f);
                break;
            case 1:
                yield return new WaitForSeconds(1.5f);
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.up);
                yield return new WaitForSeconds(3);
                break;
            case 2:
                yield return new WaitForSeconds(3);
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.right);
                yield return new WaitForSeconds(1.5f);
                break;
            case 3:
                yield return new WaitForSeconds(4.5f);
                CheckPlayerArea();
                yield return new WaitForSeconds(0.05f);
                DashPlayer(enemy.Direction.down);
                break;
            default:
                break;
        }
        
        yield return new WaitForSeconds(7.5f);
        // These targets come from Locations, the Back_16 children gathered in Start, not from
        // _locations, so GetLocations_12 must already have run.
        switch(backP)
        {
            case 0:
                Puls(Locations[15],false);
                break;
            case 1:
                Puls(Locations[3],false);
                break;
            case 2:
                Puls(Locations[0],false);
                break;
            case 3:
                Puls(Locations[12]);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(5);
        // No jump here: each copy turns and dashes from where its pulse put it.
        switch(backP)
        {
            case 0:
                TurnAndDash(enemy.Direction.left);
                break;
            case 1:
                TurnAndDash(enemy.Direction.up);
                break;
            case 2:
                TurnAndDash(enemy.Direction.right);
                break;
            case 3:
                TurnAndDash(enemy.Direction.down);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(6f);
        // This blast and the one after the next pulse are common to all four copies, so they go
        // off together.
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        switch(backP)
        {
            case 0:
                Puls(_locations[6],false);
                break;
            case 1:
                Puls(_locations[7],false);
                break;
            case 2:
                Puls(_locations[4],false);
                break;
            case 3:
                Puls(_locations[5]);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(4.5f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        // Only the backP 0 copy jumps back to _Candy. The others cast DeadLine, whose strike comes
        // 10 s after the call, inside the 10.25 s wait below.
        if(backP == 0){
            Jump(_Candy);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.down);
        }
        else{
            DeadLine(enemy.ClockLotation.mid);
        }
        yield return new WaitForSeconds(10.25f); 
        // Transform activates and starts _partner and _partner_1; 5.5 s later _partner_2 is
        // started through its boss_discus_1 component. _partner_2 therefore needs that component
        // for the rest of this routine to run.
        if(backP == 0){
            StartCoroutine(Transform());
            yield return new WaitForSeconds(5.5f);
            _partner_2.GetComponent<boss_discus_1>().StartTimeLine_While();
        }
        // backP 0 and 1 park at _locations[0], 2 and 3 at _locations[2]. Only backP 0 ran
        // Transform, which disabled its collider, so only that copy turns the collider back on
        // before deactivating.
        switch(backP)
        {
            case 0:
                gameObject.transform.position = _locations[0].transform.position;
                break;
            case 1:
                gameObject.transform.position = _locations[0].transform.position;
                break;
            case 2:
                gameObject.transform.position = _locations[2].transform.position;
                break;
            case 3:
                gameObject.transform.position = _locations[2].transform.position;
                break;
            default:
                break;
        }
        if(backP == 0){
            _CircleCollider2D.enabled = true;
        }
        this.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Transforms at once, then 55.5 s later plays the same one-pass candy sequence that closes
    /// Hard_1. It marks eight cells with audio, resets them 43 s later, then runs three
    /// SetClassic_0 rounds 27 s apart, with a final reset 13 s after the last.
    /// </summary>
    IEnumerator Test()
    {
        StartCoroutine(Transform());
        yield return new WaitForSeconds(5.5f);
        yield return new WaitForSeconds(50f);
        //CandyRock
        _candy.SetColors(5,1);
        _candy.SetColors(10,1);
        _candy.SetColors(0,1);
        _candy.SetColors(15,1);
        _candy.SetColors(6,2);
        _candy.SetColors(9,2);
        _candy.SetColors(3,2);
        _candy.SetColors(12,2);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(43f);
        _candy.ResetColors();
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(24f);
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(24f);
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(13f);
        _candy.ResetColors();
    }
    /// <summary>
    /// Normal timeline. It opens with blasts, area-aimed dash pairs and candy cell rounds, then
    /// calls Transform, and afterward an endless loop replays candy rounds with road and road_1
    /// flipped each pass. Most rounds share one shape: SetColors marks cells and PlayAudio sounds;
    /// 4 s later SetColor starts a 2 s cast while SetBlock marks cells; after those 2 s the same
    /// cells get SetColors, and 1 s later DeleteActive.
    /// </summary>
    IEnumerator TimeLine_easy()
    {
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        int road_2 = _rand.Next(2);

        //第一段
        yield return new WaitForSeconds(5);
        Square_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5);
        Square_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5);

        //第二段
        if(road == 0){
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.down);
            yield return new WaitForSeconds(5.5f+3f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.up);
            yield return new WaitForSeconds(5.5f+3f);
        }
        else{
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.right);
            yield return new WaitForSeconds(5.5f+3f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.left);
            yield return new WaitForSeconds(5.5f+3f);
        }

        //第三段
        Jump(_Candy);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(2);
        _candy.SetColors(0,1);
        _candy.SetColors(4,1);
        _candy.SetColors(12,1);
        _candy.SetColors(13,1);
        _candy.SetColors(15,1);
        _candy.SetColors(11,1);
        _candy.SetColors(2,1);
        _candy.SetColors(3,1);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(4);
        // SetColor starts its 2 s cast together with the SetBlock marks, which matches the 2 s
        // wait before the same cells get SetColors.
        SetColor(enemy.ClockLotation.mid);
        _candy.SetBlock(8);
        _candy.SetBlock(14);
        _candy.SetBlock(7);
        _candy.SetBlock(1);
        yield return new WaitForSeconds(2);
        _candy.SetColors(8,1);
        _candy.SetColors(14,1);
        _candy.SetColors(7,1);
        _candy.SetColors(1,1);
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();
        //第四段
        yield return new WaitForSeconds(5f);
        _candy.SetColors(5,1);
        _candy.SetColors(10,1);
        _candy.SetColors(0,1);
        _candy.SetColors(3,1);
        _candy.SetColors(12,1);
        _candy.SetColors(15,1);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(4);
        SetColor(enemy.ClockLotation.mid);
        _candy.SetBlock(6);
        _candy.SetBlock(9);
        yield return new WaitForSeconds(2);
        _candy.SetColors(6,1);
        _candy.SetColors(9,1);
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();
        yield return new WaitForSeconds(5);
        SetColor(enemy.ClockLotation.mid);
        _candy.SetBlock(8);
        _candy.SetBlock(14);
        _candy.SetBlock(7);
        _candy.SetBlock(1);
        _candy.SetBlock(4);
        _candy.SetBlock(13);
        _candy.SetBlock(11);
        _candy.SetBlock(2);
        yield return new WaitForSeconds(2);
        _candy.SetColors(8,1);
        _candy.SetColors(14,1);
        _candy.SetColors(7,1);
        _candy.SetColors(1,1);
        _candy.SetColors(4,1);
        _candy.SetColors(13,1);
        _candy.SetColors(11,1);
        _candy.SetColors(2,1);
        // This inside blast starts 1 s before DeleteActive and strikes 4 s after the call, so it
        // lands 3 s after the cells clear.
        Square_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();

        //第五段
        yield return new WaitForSeconds(5);
        // Section five tests road 1 where section two tested road 0, so for any road value the two
        // dash pairs use different axes.
        if(road == 1){
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.down);
            yield return new WaitForSeconds(5.5f+3f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.up);
            yield return new WaitForSeconds(5.5f+3f);
        }
        else{
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.right);
            yield return new WaitForSeconds(5.5f+3f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.left);
            yield return new WaitForSeconds(5.5f+3f);
        }

        //第六段
        Jump(_Candy);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1.5f);
        // road and road_1 pick one of _locations[4] to [7], and the TurnDirection below tests the
        // same pair so the facing matches the landing point: 4 down, 6 up, 5 left, 7 right.
        if(road == 0){
            if(road_1 == 0){
                Puls(_locations[4]);
            }
            else{
                Puls(_locations[6]);
            }
        }
        else{
            if(road_1 == 0){
                Puls(_locations[5]);
            }
            else{
                Puls(_locations[7]);
            }
        }
        yield return new WaitForSeconds(5f);
        if(road == 0){
            if(road_1 == 0){
                TurnDirection(enemy.Direction.down);
            }
            else{
                    TurnDirection(enemy.Direction.up);
            }
        }
        else{
            if(road_1 == 0){
                TurnDirection(enemy.Direction.left);
            }
            else{
                TurnDirection(enemy.Direction.right);
            }
        }
        yield return new WaitForSeconds(0.7f);
        LineDash(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5f+1.5f);
        _candy.SetColors(6,1);
        _candy.SetColors(9,1);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(4);
        SetColor(enemy.ClockLotation.mid);
        _candy.SetBlock(5);
        _candy.SetBlock(10);
        yield return new WaitForSeconds(2);
        _candy.SetColors(5,1);
        _candy.SetColors(10,1);
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();

        //第七段
        if(road == 0){
            // Section seven tests road_1 == 1 where section six tested 0, so it lands on the other
            // point of the same pair; for example, road 0 with road_1 0 goes to _locations[4] in
            // six and [6] here.
            if(road_1 == 1){
                Puls(_locations[4]);
            }
            else{
                Puls(_locations[6]);
            }
        }
        else{
            if(road_1 == 1){
                Puls(_locations[5]);
            }
            else{
                Puls(_locations[7]);
            }
        }
        yield return new WaitForSeconds(5f);
        if(road == 0){
            if(road_1 == 1){
                TurnDirection(enemy.Direction.down);
            }
            else{
                TurnDirection(enemy.Direction.up);
            }
        }
        else{
            if(road_1 == 1){
                TurnDirection(enemy.Direction.left);
            }
            else{
                TurnDirection(enemy.Direction.right);
            }
        }
        yield return new WaitForSeconds(0.7f);
        LineDash(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5f+1.5f);
        // SetModel_0 always goes with blocks 6 and 9 and SetModel_1 with 5 and 10. Section eight
        // inverts the road_1 test, so it uses the other pairing.
        if(road_1 == 0){
            _candy.SetModel_0();
        }
        else{
            _candy.SetModel_1();
        }
        yield return new WaitForSeconds(4f);
        
        SetColor(enemy.ClockLotation.mid);
        if(road_1 == 0){
            _candy.SetBlock(6);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,1);
            _candy.SetColors(9,1);
        }
        else{
            _candy.SetBlock(5);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(10,1);
        }
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();

        //第八段
        if(road == 0){
            if(road_1 == 0){
                Puls(_locations[4]);
            }
            else{
                Puls(_locations[6]);
            }
        }
        else{
            if(road_1 == 0){
                Puls(_locations[5]);
            }
            else{
                Puls(_locations[7]);
            }
        }
        yield return new WaitForSeconds(4f);
        Square_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5f+1.5f);
        if(road == 0){
            if(road_1 == 0){
                TurnDirection(enemy.Direction.down);
            }
            else{
                TurnDirection(enemy.Direction.up);
            }
        }
        else{
            if(road_1 == 0){
                TurnDirection(enemy.Direction.left);
            }
            else{
                TurnDirection(enemy.Direction.right);
            }
        }
        yield return new WaitForSeconds(0.7f);
        if(road_1 == 1){
            _candy.SetModel_0();
        }
        else{
            _candy.SetModel_1();
        }
        yield return new WaitForSeconds(4f);
        
        SetColor(enemy.ClockLotation.mid);
        if(road_1 == 1){
            _candy.SetBlock(6);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,1);
            _candy.SetColors(9,1);
        }
        else{
            _candy.SetBlock(5);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(10,1);
        }
        yield return new WaitForSeconds(1);
        _candy.DeleteActive();

        //第九段
        LineDash(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5.5f);
        Square_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(5f+1.5f);
        if(road == 0){
            if(road_1 == 0){
                TurnDirection(enemy.Direction.down);
            }
            else{
                TurnDirection(enemy.Direction.up);
            }
        }
        else{
            if(road_1 == 0){
                TurnDirection(enemy.Direction.left);
            }
            else{
                TurnDirection(enemy.Direction.right);
            }
        }
        yield return new WaitForSeconds(0.7f);
        Jump(_Candy);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1.5f);
        // road_1 decides which cell group gets value 1 first and which gets 2, and the order of
        // the two SetBlock rounds below follows the same choice.
        if(road_1 == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(2);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
        }
        else{
            _candy.SetColors(8,1);
            _candy.SetColors(9,1);
            _candy.SetColors(11,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,2);
            _candy.SetColors(6,2);
            _candy.SetColors(7,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(2);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
        }
        

        //第十段
        yield return new WaitForSeconds(5);

        // Section ten: road 0 marks the value-1 group first and jumps to _locations[6] to dash up;
        // road 1 marks the value-2 group first and jumps to [4] to dash down.
        if(road == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            Jump(_locations[6]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.up);
            yield return new WaitForSeconds(0.7f);
            LineDash(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(6);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(1);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(1,1);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            _candy.SetBlock(14);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            _candy.SetColors(14,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

        }
        else{
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            Jump(_locations[4]);
            yield return new WaitForSeconds(1f);
            TurnDirection(enemy.Direction.down);
            yield return new WaitForSeconds(0.7f);
            LineDash(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(6);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            _candy.SetBlock(14);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            _candy.SetColors(14,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(1);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(1,1);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

        }
        //自由封锁
        yield return new WaitForSeconds(1f);
        Jump(_Candy);
        yield return new WaitForSeconds(1.5f);
        if(road == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            // After the last rounds, a pulse to _locations[5] or [7] and a left or right dash
            // follow the same 4 s plus 0.05 s sampling timing as earlier dashes.
            Puls(_locations[5],true);
            yield return new WaitForSeconds(4f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.left);
        }
        else{
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            Puls(_locations[7],true);
            yield return new WaitForSeconds(4f);
            CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            DashPlayer(enemy.Direction.right);
        }
        yield return new WaitForSeconds(8);
        Jump(_Candy);
        yield return new WaitForSeconds(1f);
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1.5f);

        // Flipped before the loop so its first pass takes the branches opposite to the opening.
        if(road == 0){
            road = 1;
        }
        else{
            road = 0;
        }
        if(road_1 == 0){
            road_1 = 1;
        }
        else{
            road_1 = 0;
        }

        DateTime dateTime2 = DateTime.Now;
        // Transform now moves this boss to _safePoint with its collider off, and the partners take
        // over movement. The loop below only drives candy rounds and SetColor casts.
        StartCoroutine(Transform());
        yield return new WaitForSeconds(10.5f);

        // Endless: each pass waits 10 s, plays a road_1 round, then two road rounds, pauses 15.38
        // s and flips both values.
        while(true){
            DateTime dateTime3 = DateTime.Now;
        yield return new WaitForSeconds(10);

        if(road_1 == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(2);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
        }
        else{
            _candy.SetColors(8,1);
            _candy.SetColors(9,1);
            _candy.SetColors(11,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,2);
            _candy.SetColors(6,2);
            _candy.SetColors(7,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(2);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
        }
        yield return new WaitForSeconds(5);

        // The 7.7 s wait after the first two blocks equals the 1 + 0.7 + 6 s that the jump, turn
        // and LineDash took in the opening version of this round, so the later cell rounds keep
        // their timing.
        if(road == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            yield return new WaitForSeconds(4+3.7f);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(1);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(1,1);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            _candy.SetBlock(14);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            _candy.SetColors(14,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

        }
        else{
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            yield return new WaitForSeconds(4+3.7f);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            _candy.SetBlock(14);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            _candy.SetColors(14,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(1);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(1,1);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

        }
        yield return new WaitForSeconds(5);

        // The trailing 4.05 s wait in each branch equals the opening's 4 s pulse wait plus its
        // 0.05 s area sample, and the 15.38 s pause then closes the pass.
        if(road == 0){
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            yield return new WaitForSeconds(4+0.05f);
        }
        else{
            _candy.SetColors(8,2);
            _candy.SetColors(9,2);
            _candy.SetColors(2,2);
            _candy.SetColors(14,2);
            _candy.SetColors(11,2);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            _candy.SetColors(4,1);
            _candy.SetColors(1,1);
            _candy.SetColors(13,1);
            _candy.SetColors(6,1);
            _candy.SetColors(7,1);
            _candy.PlayAudio(0);
            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(10,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();

            yield return new WaitForSeconds(4);
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(6);
            _candy.SetBlock(10);
            yield return new WaitForSeconds(2);
            _candy.SetColors(6,2);
            _candy.SetColors(10,2);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            SetColor(enemy.ClockLotation.mid);
            _candy.SetBlock(5);
            _candy.SetBlock(9);
            yield return new WaitForSeconds(2);
            _candy.SetColors(5,1);
            _candy.SetColors(9,1);
            yield return new WaitForSeconds(1);
            _candy.DeleteActive();
            //闪烁
            yield return new WaitForSeconds(4+0.05f);
        }
        //第七段
        yield return new WaitForSeconds(15.38f);
        // Both values flip each pass, so successive passes alternate between the two cell orders.
        if(road == 0){
            road = 1;
        }
        else{
            road = 0;
        }
        if(road_1 == 0){
            road_1 = 1;
        }
        else{
            road_1 = 0;
        }
        //大循环
        }
    }
    /// <summary>
    /// Abnormal opening. It pulses and dashes on one of four sides from road and road_1, then
    /// pulses to _Candy, runs blasts, places candy marks and calls LineChange with the first HP
    /// threshold. A mirrored pulse and dash follow. It ends by starting Hard_0 and keeping that
    /// handle in coroutine.
    /// </summary>
    IEnumerator TimeLine_Hard(){
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        int road_2 = _rand.Next(2);
        yield return new WaitForSeconds(4);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        if(road == 0){
            if(road_1 == 0){
                Puls(_locations[4]);
            }
            else{
                Puls(_locations[6]);
            }
        }
        else{
            if(road_1 == 0){
                Puls(_locations[5]);
            }
            else{
                Puls(_locations[7]);
            }
        }
        // The pulse lands at 2.9 s and strikes at 3 s, inside this 4.5 s wait. TurnAndDash then
        // needs 0.7 s to turn and 5 s for LineDash, and the 6.5 s wait leaves 0.8 s spare.
        yield return new WaitForSeconds(4.5f);
        if(road == 0){
            if(road_1 == 0){
                TurnAndDash(enemy.Direction.down);
            }
            else{
                    TurnAndDash(enemy.Direction.up);
            }
        }
        else{
            if(road_1 == 0){
                TurnAndDash(enemy.Direction.left);
            }
            else{
                TurnAndDash(enemy.Direction.right);
            }
        }
        yield return new WaitForSeconds(6.5f);
        Puls(_Candy);
        yield return new WaitForSeconds(4.5f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        // Hard_0() here only creates an iterator; its body does not run until it is started as a
        // coroutine. The threshold is cast to int for the call.
        LineChange((int)Hp_Limit_0,Hard_0());
        yield return new WaitForSeconds(0.25f);
        _candy.SetColors(5,1);
        _candy.SetColors(10,1);
        _candy.SetColors(0,1);
        _candy.SetColors(15,1);
        _candy.SetColors(6,2);
        _candy.SetColors(9,2);
        _candy.SetColors(3,2);
        _candy.SetColors(12,2);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(3);

        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        LineChange((int)Hp_Limit_0,Hard_0());
        yield return new WaitForSeconds(0.25f);
        // The second half uses the other point of each pair: road 0 with road_1 0 pulses to
        // _locations[6] and dashes up, where the first half used [4] and a down dash.
        if(road == 0){
            if(road_1 == 0){
                Puls(_locations[6]);
            }
            else{
                Puls(_locations[4]);
            }
        }
        else{
            if(road_1 == 0){
                Puls(_locations[7]);
            }
            else{
                Puls(_locations[5]);
            }
        }
        yield return new WaitForSeconds(4.5f);
        if(road == 0){
            if(road_1 == 0){
                TurnAndDash(enemy.Direction.up);
            }
            else{
                    TurnAndDash(enemy.Direction.down);
            }
        }
        else{
            if(road_1 == 0){
                TurnAndDash(enemy.Direction.right);
            }
            else{
                TurnAndDash(enemy.Direction.left);
            }
        }
        yield return new WaitForSeconds(6.5f);

        coroutine = StartCoroutine(Hard_0());
    }
    /// <summary>
    /// Second hard phase. It repeats a pulse to _Candy, inside and outside blasts and side pulses,
    /// with LineChange calls at the Hp_Limit_1 threshold between blocks, then starts Hard_1 and
    /// keeps that handle in coroutine.
    /// </summary>
    IEnumerator Hard_0(){
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        int road_2 = _rand.Next(2);
        Puls(_Candy);
        yield return new WaitForSeconds(4.5f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        // Clears the marks left by TimeLine_Hard before this phase's blasts.
        _candy.ResetColors();
        yield return new WaitForSeconds(3);
        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(6);

        // road_1 fixes the side for the whole phase: 0 uses _locations[2] and [3], 1 uses [0] and
        // [1].
        if(road_1 == 0){
            Puls(_locations[2]);
        }
        else{
            Puls(_locations[0]);
        }
        yield return new WaitForSeconds(3.5f);

        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(6);
        // Each LineChange call receives a new Hard_1 iterator; between the calls, blocks alternate
        // between outside and inside blasts.
        LineChange((int)Hp_Limit_1,Hard_1());
        yield return new WaitForSeconds(0.25f);

        Puls(_Candy);
        yield return new WaitForSeconds(4.5f);
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(6);

        if(road_1 == 0){
            Puls(_locations[3]);
        }
        else{
            Puls(_locations[1]);
        }
        yield return new WaitForSeconds(4);
        
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(6);
        LineChange((int)Hp_Limit_1,Hard_1());
        yield return new WaitForSeconds(0.25f);

        Puls(_Candy);
        yield return new WaitForSeconds(4.5f);
        _candy.SetColors(6,1);
        _candy.SetColors(7,1);
        _candy.SetColors(8,1);
        _candy.SetColors(9,1);
        _candy.SetColors(4,2);
        _candy.SetColors(5,2);
        _candy.SetColors(10,2);
        _candy.SetColors(11,2);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(3);

        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);

        if(road_1 == 0){
            Puls(_locations[2]);
        }
        else{
            Puls(_locations[0]);
        }
        yield return new WaitForSeconds(4);

        Squares_outside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        LineChange((int)Hp_Limit_1,Hard_1());
        yield return new WaitForSeconds(0.25f);

        Puls(_Candy);
        yield return new WaitForSeconds(4.5f);
        _candy.SetColors(6,1);
        _candy.SetColors(7,1);
        _candy.SetColors(8,1);
        _candy.SetColors(9,1);
        _candy.SetColors(4,2);
        _candy.SetColors(5,2);
        _candy.SetColors(10,2);
        _candy.SetColors(11,2);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(3);

        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);

        if(road_1 == 0){
            Puls(_locations[3]);
        }
        else{
            Puls(_locations[1]);
        }
        yield return new WaitForSeconds(4.5f);
        
        Squares_inside(enemy.ClockLotation.mid);
        yield return new WaitForSeconds(7);
        
        coroutine = StartCoroutine(Hard_1());
    }
    /// <summary>
    /// Final hard phase. It pulses to _Candy, clears the cells and faces down, then runs Transform.
    /// 55.5 s after that it starts the same one-pass candy sequence as Test and then ends; it does
    /// not loop.
    /// </summary>
    IEnumerator Hard_1(){
        
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        int road_2 = _rand.Next(2);

        Puls(_Candy);
        yield return new WaitForSeconds(3.5f);
        _candy.ResetColors();
        TurnDirection(enemy.Direction.down);
        yield return new WaitForSeconds(1f);
        StartCoroutine(Transform());
        yield return new WaitForSeconds(5.5f);
        yield return new WaitForSeconds(50f);
        //CandyRock
        _candy.SetColors(5,1);
        _candy.SetColors(10,1);
        _candy.SetColors(0,1);
        _candy.SetColors(15,1);
        _candy.SetColors(6,2);
        _candy.SetColors(9,2);
        _candy.SetColors(3,2);
        _candy.SetColors(12,2);
        _candy.PlayAudio(0);
        yield return new WaitForSeconds(43f);
        _candy.ResetColors();
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(24f);
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(24f);
        yield return new WaitForSeconds(3f);
        _candy.SetClassic_0();
        yield return new WaitForSeconds(13f);
        _candy.ResetColors();
    }
    /// <summary>
    /// Sets up HP and components. Both thresholds use integer arithmetic with the multiplication
    /// first: HP 1000 gives Hp_Limit_0 950 and Hp_Limit_1 900, and HP 25 gives 23 and 22.
    /// </summary>
    new void Awake(){
        _shields = new ParticleSystem[3];
        _CircleCollider2D = GetComponent<CircleCollider2D>();
        rotation = 0;
        isTurnAround = false;
        InfactHP = HP;
        // Starting the snapshot at HP means the first forward sends only damage taken after Awake.
        Hp_now = HP;
        Hp_Limit_0 = HP*19/20;
        Hp_Limit_1 = HP*9/10;
        SpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        // GameObject.Find accepts a hierarchy path and yields null when nothing matches it.
        _audioSource_00 = GameObject.Find("Audio/FootSteps");
    }
    void Start()
    {
        
        clock = _clock.GetComponent<CreatAnyUI>();
        ResetTargetObj();
        SetDamageFly();
        // Locations must be filled before any DashPlayer or Back_4 call reads it; each call to
        // GetLocations_12 builds a new list.
        GetLocations_12();
        // GameObject.Find returns null when no active object is named Candys; GetComponent then
        // throws, and the catch logs and leaves _candy as it was.
        try{
            _Candy = GameObject.Find("Candys");
            _candy = _Candy.GetComponent<CandysControle>();
        }
        catch{
            Debug.Log("did not find candy");
        }
        // This lookup has no try, so if DOWN is absent the exception ends Start here and
        // StartTimeLine below is not reached.
        _safePoint = GameObject.Find("DOWN").transform.position;
        // Stops every particle system so none plays until Casting or another helper starts it.
        foreach(ParticleSystem i in ParticleSystem)
        {
            i.Stop();
        }
        StartTimeLine(_difficulty);
    }
    void Update()
    {
        // Polls every frame; DamageTransmit does nothing until _ifPartner is set.
        DamageTransmit();
    }
    void FixedUpdate()
    {
        // These base-class countdowns run on the physics step, so rotation and dash timing follow
        // fixed time rather than frame rate.
        RotationTurnningCoundDown();
        DashDetalTime();
        RotationTurnningAngleCoundDown();
    }
    public void Transform_0(){
        CreatAttackEffect(2,15);
    }
    /// <summary>
    /// Hand-off shared by the timelines. It plays effect 2 with 15, and 5.5 s later activates
    /// _partner and _partner_1 and removes buff icon 11. After a frame it starts both partners
    /// through the public StartTimeLine, moves this boss to _safePoint with its collider off, and
    /// clears CaraMove.instance._targetEnemyGameObject.
    /// </summary>
    IEnumerator Transform(){   
        CreatAttackEffect(2,15);
        yield return new WaitForSeconds(5.5f);     
        _partner.gameObject.SetActive(true);
        _partner_1.gameObject.SetActive(true);
        // Each removal has its own try, so an exception on one attempt does not block the other.
        for(int i = 0; i < 2; i++)
        {
            try{
                buff.DeleteIcon(11,0);
            }
            catch{}
        }
        // Waiting one frame gives the newly active partners a frame to run Start, which fills
        // clock and Locations, before their timelines start.
        yield return null;
        _partner.GetComponent<Boss_discus>().StartTimeLine();
        _partner_1.GetComponent<Boss_discus>().StartTimeLine();
        this.transform.position = _safePoint;
        _CircleCollider2D.enabled = false;
        CaraMove.instance._targetEnemyGameObject = null;
    }
    //定位区域
    public void CheckPlayerArea(){
        StartCoroutine(CheckAreas());
    }
    /// <summary>
    /// Starts both area checks, waits 0.05 s, then copies the results. Callers wait the same 0.05 s
    /// before DashPlayer reads _row_Player and _col_Player.
    /// </summary>
    IEnumerator CheckAreas(){
        _timeLines[0].GetComponent<StartByCollider>().StartCheck();
        _timeLines[1].GetComponent<StartByCollider>().StartCheck();
        yield return new WaitForSeconds(0.05f);
        _row_Player   =  _timeLines[0].GetComponent<StartByCollider>()._area;
        _col_Player =  _timeLines[1].GetComponent<StartByCollider>()._area;
    }

    #region
    //攻击
    IEnumerator JumpAndDash_0(GameObject target,enemy.Direction direction)
    {
        // Jump_0 sets the final position 0.9 s after the call, so the 1 s wait turns after
        // landing; TurnDirection_0 takes 0.65 s, within the 0.7 s before LineDash.
        Jump(target);
        yield return new WaitForSeconds(1f);
        TurnDirection(direction);
        yield return new WaitForSeconds(0.7f);
        LineDash(enemy.ClockLotation.mid);
    }
    IEnumerator TurnAndDash_0(enemy.Direction direction)
    {
        TurnDirection(direction);
        yield return new WaitForSeconds(0.7f);
        LineDash(enemy.ClockLotation.mid);
    }
    public void TurnAndDash(enemy.Direction direction){
        StartCoroutine(TurnAndDash_0(direction));
    }
    void JumpAndDash(GameObject target,enemy.Direction direction){
        StartCoroutine(JumpAndDash_0(target,direction));
    }
    //以自己为中心的最近玩家
    public void DashPlayer(enemy.Direction direction)
    {
        // Chooses a jump point from Locations by index arithmetic, then jumps, turns and dashes in
        // the given direction. Right uses 4 × col + 3, left uses 4 × col, up uses row and down
        // uses 12 + row. For example, _col_Player 2 with right jumps to Locations[11]. Area values
        // outside 0 to 3, or any other direction, do nothing.
        switch (direction)
        {
        default: 
            break;
        case enemy.Direction.right:
            switch(_col_Player){
                default: break;
                case 0:
                    StartCoroutine(JumpAndDash_0(Locations[3],direction));
                    break;
                case 1:
                    StartCoroutine(JumpAndDash_0(Locations[7],direction));
                    break;
                case 2:
                    StartCoroutine(JumpAndDash_0(Locations[11],direction));
                    break;
                case 3:
                    StartCoroutine(JumpAndDash_0(Locations[15],direction));
                    break;
            }
            break;
        case enemy.Direction.up:
            switch(_row_Player){
                default: break;
                case 0:
                    StartCoroutine(JumpAndDash_0(Locations[0],direction));
                    break;
                case 1:
                    StartCoroutine(JumpAndDash_0(Locations[1],direction));
                    break;
                case 2:
                    StartCoroutine(JumpAndDash_0(Locations[2],direction));
                    break;
                case 3:
                    StartCoroutine(JumpAndDash_0(Locations[3],direction));
                    break;
            }
            break;
        case enemy.Direction.left:
            switch(_col_Player){
                default: break;
                case 0:
                    StartCoroutine(JumpAndDash_0(Locations[0],direction));
                    break;
                case 1:
                    StartCoroutine(JumpAndDash_0(Locations[4],direction));
                    break;
                case 2:
                    StartCoroutine(JumpAndDash_0(Locations[8],direction));
                    break;
                case 3:
                    StartCoroutine(JumpAndDash_0(Locations[12],direction));
                    break;
            }
            break;
        case enemy.Direction.down:
            switch(_row_Player){
                default: break;
                case 0:
                    StartCoroutine(JumpAndDash_0(Locations[12],direction));
                    break;
                case 1:
                    StartCoroutine(JumpAndDash_0(Locations[13],direction));
                    break;
                case 2:
                    StartCoroutine(JumpAndDash_0(Locations[14],direction));
                    break;
                case 3:
                    StartCoroutine(JumpAndDash_0(Locations[15],direction));
                    break;
            }
            break;
        }
    }
    /// <summary>
    /// Fills Locations with the direct children of the object named Back_16, in hierarchy order.
    /// DashPlayer and Back_4 index up to 15, so it needs at least sixteen children in the order
    /// those indices assume. If Back_16 is absent, the .transform access throws.
    /// </summary>
    private void GetLocations_12(){
        Locations = new List<GameObject>();
        foreach(Transform i in GameObject.Find("Back_16").transform){
            Locations.Add(i.gameObject);
        }
    }
    /// <summary>
    /// Calls SetClocks with 2 and Candies in the given slot and starts a 2 s cast, which matches
    /// the 2 s the timelines wait between SetBlock and the following SetColors.
    /// </summary>
    private void SetColor(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,2,"Candies");
        StartCoroutine(Casting(2));
    }
    public void Jump(Vector3 vector,bool shake = false){
        StartCoroutine(Jump_0(vector,shake));
    }
    /// <summary>
    /// Same steps as the GameObject overload, but the target is a new GameObject created at the
    /// point.
    /// </summary>
    IEnumerator Jump_0(Vector3 vector,bool shake)
    {
        // Creates a fresh object each call to hold the point as targetGameObject.
        targetGameObject = new GameObject();
        targetGameObject.transform.position = vector;
        TurnAround(0.5f);
        yield return new WaitForSeconds(0.5f);
        animator.SetTrigger("jump");
        DashToPlayer(vector);
        _CircleCollider2D.enabled = false;
        ResetAnimation();
        ResetTargetObj();
        yield return new WaitForSeconds(0.4f);
        if(shake){
            ShakeCamera(0.75f,0.15f);
        }
        this.transform.position = vector;
        _CircleCollider2D.enabled = true;
    }
    //跳跃
    void Jump(GameObject target,bool shake = false){
        StartCoroutine(Jump_0(target,shake));
    }
    IEnumerator Jump_0(GameObject target,bool shake)
    {
        // Calls TurnAround(0.5f) and waits 0.5 s, then fires the jump trigger and DashToPlayer.
        // The collider is off for the 0.4 s before the position is set exactly to the target's, so
        // the landing spot equals the target however far the dash went. targetGameObject is set
        // first and cleared by ResetTargetObj once the dash starts.
        targetGameObject = target;
        TurnAround(0.5f);
        yield return new WaitForSeconds(0.5f);
        animator.SetTrigger("jump");
        DashToPlayer(target);
        _CircleCollider2D.enabled = false;
        ResetAnimation();
        ResetTargetObj();
        yield return new WaitForSeconds(0.4f);
        if(shake){
            ShakeCamera(0.75f,0.15f);
        }
        this.transform.position = target.transform.position;
        _CircleCollider2D.enabled = true;
    }
    //转向
    public void TurnDirection(enemy.Direction direction){
        StartCoroutine(TurnDirection_0(direction));
    }
    /// <summary>
    /// Moves anchor _directionControler[4] onto the boss and waits 0.05 s, then aims at the
    /// controller whose index is the direction's enum value. After TurnAround(0.5f) and a 0.6 s
    /// wait it calls AutoTurnAround and clears the target. The whole turn takes 0.65 s.
    /// </summary>
    IEnumerator TurnDirection_0(enemy.Direction direction){
        _directionControler[4].transform.position = transform.position;
        yield return new WaitForSeconds(0.05f);
        targetGameObject = _directionControler[(int)direction];
        TurnAround(0.5f);
        yield return new WaitForSeconds(0.6f);
        AutoTurnAround(targetGameObject);
        ResetTargetObj();
    }
    //释放前摇
    IEnumerator Casting(float duration)
    {
        // Swaps particle system 5 for 6 for the given time: 6's main duration is set to match, and
        // 5 plays again when the wait ends. When casts overlap, each one restarts 5 at the end of
        // its own wait.
        StopParticleSystem(5);
        var particle = ParticleSystem[6].main;
        particle.duration = duration;
        PlayParticleSystem(6);
        yield return new WaitForSeconds(duration);
        PlayParticleSystem(5);
    }

    #region Squarez
    /// <summary>
    /// Paired blast. The inside attack (area 2) strikes 4 s after the call and the outside
    /// follow-up strikes 3.5 + 1.5 = 5 s after it. The clock call uses 4 and SquareS.
    /// </summary>
    public void Squares_inside(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,4,"SquareS");
        StartCoroutine(Squares_inside());
    } 
    /// <summary>
    /// These two differ from the enum overloads only in always using clock slot 0.
    /// </summary>
    public void Square_in_out(){
        clock.SetClocks((int)0,4,"SquareS");
        StartCoroutine(Squares_inside());
    }
    public void Square_out_in(){
        clock.SetClocks((int)0,4,"SquareS");
        StartCoroutine(Squares_outside());
    }
    IEnumerator Squares_inside()
    {
        StartCoroutine(Square_inside_0());
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(Square_outside_1());
    }
    /// <summary>
    /// Reverse order: the outside attack strikes at 4 s and the inside follow-up at 3.5 + 2 = 5.5
    /// s.
    /// </summary>
    public void Squares_outside(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,4,"SquareS");
        StartCoroutine(Squares_outside());
    }
    IEnumerator Squares_outside()
    {
        StartCoroutine(Square_outside_0());
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(Square_inside_1());
    }
    /// <summary>
    /// Single-blast versions used by the Back and easy timelines, with a Square clock instead of
    /// SquareS.
    /// </summary>
    void Square_inside(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,4,"Square");
        StartCoroutine(Square_inside_0());
    }
    void Square_outside(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,4,"Square");
        StartCoroutine(Square_outside_0());
    }
    /// <summary>
    /// Follow-up without a cast: creates area 5, and 2 s later sets damage from GetDamage(2), fires
    /// the showing trigger and creates attack 2.
    /// </summary>
    IEnumerator Square_inside_1()
    {
        CreatAttackArea(5,2,Quaternion.Euler(Vector2.zero));
        yield return new WaitForSeconds(2);
        CreatAttackEffect(4,2,Quaternion.Euler(Vector2.zero));
        damage = GetDamage(2);
        animator.SetTrigger("showing");
        CreatAttackAttack(2,Quaternion.Euler(Vector2.zero), 0.15f);
    }
    IEnumerator Square_outside_1()
    {
        CreatAttackArea(4,1.5f,Quaternion.Euler(Vector2.zero));
        yield return new WaitForSeconds(1.5f);
        CreatAttackEffect(5,2,Quaternion.Euler(Vector2.zero));
        damage = GetDamage(2);
        animator.SetTrigger("showing");
        CreatAttackAttack(3,Quaternion.Euler(Vector2.zero), 0.15f);
    }
    /// <summary>
    /// Sets the shared damage field before its 4 s wait, so any other attack that writes damage
    /// during that wait changes the value the field holds when this strike is created.
    /// </summary>
    IEnumerator Square_inside_0(){    
        StartCoroutine(Casting(4));
        animator.SetBool("casting", true);
        CreatAttackArea(2,4,Quaternion.Euler(Vector2.zero));
        damage = GetDamage(2);
        yield return new WaitForSeconds(4);
        CreatAttackEffect(4,2,Quaternion.Euler(Vector2.zero));
        animator.SetBool("casting", false);
        CreatAttackAttack(2,Quaternion.Euler(Vector2.zero), 0.15f);
    }
    IEnumerator Square_outside_0(){    
        StartCoroutine(Casting(4));
        animator.SetBool("casting", true);
        CreatAttackArea(3,4,Quaternion.Euler(Vector2.zero));
        damage = GetDamage(2);
        yield return new WaitForSeconds(4);
        CreatAttackEffect(5,2,Quaternion.Euler(Vector2.zero));
        animator.SetBool("casting", false);
        CreatAttackAttack(3,Quaternion.Euler(Vector2.zero), 0.15f);
    }
    #endregion
    public void LineDash(enemy.ClockLotation clockLotation){
        StartCoroutine(LineDash_0(clockLotation));
    }
    /// <summary>
    /// Runs a 3 s cast with area 0, then two Dash(0.35f, 11.5f) calls separated by
    /// RotationRightTurnning(180) and a 1 s wait. The collider is off for the 0.5 s after each
    /// dash. The second set of hits is delayed by 1.5 s (0.15 to 0.45 s, then 1.65 to 1.95 s),
    /// matching the second dash, which starts 0.5 + 1 s after the first.
    /// </summary>
    IEnumerator LineDash_0(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 3,"CleanS");
        StartCoroutine(Casting(3));
        animator.SetBool("casting", true);
        CreatAttackArea(0,4.5f);
        damage = GetDamage(1);
        yield return new WaitForSeconds(3);
        animator.SetBool("casting", false);
        _CircleCollider2D.enabled = false;//延时
        Dash(0.35f,11.5f);
        CreatAttackAttack(0,0.15f);
        CreatAttackAttack(5,0.25f);
        CreatAttackAttack(6,0.35f);
        CreatAttackAttack(7,0.45f);
        CreatAttackAttack(4,0.15f + 1.5f);
        CreatAttackAttack(8,0.25f + 1.5f);
        CreatAttackAttack(9,0.35f + 1.5f);
        CreatAttackAttack(10,0.45f + 1.5f);
        CreatAttackEffect(0,5.5f);
        yield return new WaitForSeconds(0.5f);
        _CircleCollider2D.enabled = true;//延时
        RotationRightTurnning(180);
        yield return new WaitForSeconds(1f);
        _CircleCollider2D.enabled = false;//延时
        animator.SetTrigger("showing");
        Dash(0.35f,11.5f);
        yield return new WaitForSeconds(0.5f);
        _CircleCollider2D.enabled = true;//延时
    }
    public void Puls(Vector3 vector,bool shake = true){
        StartCoroutine(Plus_0(vector,shake));
    }
    void Puls(GameObject target,bool shake = true){
        StartCoroutine(Plus_0(target,shake));
    }
    /// <summary>
    /// Creates area 1 at the target with 3, jumps at 2 s (position set at 2.9 s), and at 3 s
    /// creates attack 1 and effect 1. Both Puls overloads default shake to true, unlike Jump.
    /// </summary>
    IEnumerator Plus_0(GameObject target,bool shake)
    {
        clock.SetClocks((int)0,3,"Jump");
        CreatAttackArea(1,target.transform.position,Quaternion.Euler(Vector2.zero),3);
        damage = GetDamage(2);
        yield return new WaitForSeconds(2);
        Jump(target,shake);
        yield return new WaitForSeconds(1);
        CreatAttackAttack(1,Quaternion.Euler(Vector2.zero),0.15f);
        CreatAttackEffect(1,4,Quaternion.Euler(Vector2.zero));
    }
    /// <summary>
    /// Same timing for a fixed point; Jump(Vector3) creates the target object there.
    /// </summary>
    IEnumerator Plus_0(Vector3 vector,bool shake)
    {
        clock.SetClocks((int)0,3,"Jump");
        CreatAttackArea(1,vector,Quaternion.Euler(Vector2.zero),3);
        damage = GetDamage(2);
        yield return new WaitForSeconds(2);
        Jump(vector,shake);
        yield return new WaitForSeconds(1);
        CreatAttackAttack(1,Quaternion.Euler(Vector2.zero),0.15f);
        CreatAttackEffect(1,4,Quaternion.Euler(Vector2.zero));
    }
    #endregion
    private void ResetAnimation(){
       
    }
    /// <summary>
    /// Calls Die on every partner. Each single partner has its own try, so one null or destroyed
    /// reference does not stop the others. _partner_3 shares one try, so an exception there skips
    /// the rest of that array.
    /// </summary>
    public void DestroyOthers(){
        try{
            _partner.GetComponent<Boss_discus>().Die();
        }catch{}
        try{
            _partner_2.GetComponent<Boss_discus>().Die();
        }catch{}
        try{
            _partner_1.GetComponent<Boss_discus>().Die();
        }catch{}
        try{
            foreach(GameObject target in _partner_3)
            {
                target.GetComponent<Boss_discus>().Die();
            }
        }catch{}
        
    }
    /// <summary>
    /// Plays particle systems 0 to 3 together.
    /// </summary>
    private void FeetEffect(){  
        PlayParticleSystem(0);
        PlayParticleSystem(1);
        PlayParticleSystem(2);
        PlayParticleSystem(3);
    }

    private void DeadLine(enemy.ClockLotation clockLotation){
        clock.SetClocks((int)clockLotation,10,"DeadLine");
        StartCoroutine(deadLine());
    }
    /// <summary>
    /// 10 s cast. At 8 s the effect object appears at the boss's position, set to be destroyed 10 s
    /// after creation. At 10 s its audio plays, damage is set from GetDamage(10) and attack 11 is
    /// created.
    /// </summary>
    IEnumerator deadLine()
    {
        StartCoroutine(Casting(10));
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(8);
        var obj = Instantiate(attackEffect[3], transform.position, transform.rotation);
        Destroy(obj,10);
        yield return new WaitForSeconds(2);
        obj.GetComponent<AudioSource>().Play();
        animator.SetBool("casting", false);
        damage = GetDamage(10);
        CreatAttackAttack(11,0.1f);
    }
    public void Charge_1(){
        StartCoroutine(charge_0());
    }
    /// <summary>
    /// Creates effect 6, and 0.4 s later swaps the sprite material and starts particle 7 and weapon
    /// 16; nothing here restores them.
    /// </summary>
    IEnumerator charge_0()
    {
        CreatAttackEffect(6,2);
        yield return new WaitForSeconds(0.4f);
        SpriteRenderer.material = material;
        PlayParticleSystem(7);
        PlayWeapons(16);
    }
    public void Reject_disccus(enemy.ClockLotation clockLotation){
        StartCoroutine(reject(clockLotation));
    }
    /// <summary>
    /// Creates area 6 and a Reject clock entry, both with 2.5, then after 2.5 s sets damage 3 and
    /// fires weapon 14, attack 12 and effect 7 together.
    /// </summary>
    IEnumerator reject(enemy.ClockLotation clockLotation)
    {
        CreatAttackArea(6,2.5f);
        clock.SetClocks((int)clockLotation,2.5f,"Reject");
        animator.SetBool("casting",true);
        yield return new WaitForSeconds(2.5f);
        animator.SetBool("casting",false);
        damage = GetDamage(3);
        PlayWeapons(14);
        CreatAttackAttack(12,0.15f);
        CreatAttackEffect(7,2);
    }

    public void MasterSpark(enemy.ClockLotation clockLotation){
        StartCoroutine(masterSpark(clockLotation));
    }
    /// <summary>
    /// Locks on to targetGameObject once and calls GetRotation on that same object twice: once for
    /// the warning area at the start and again for the effect after 3 s.
    /// </summary>
    IEnumerator masterSpark(enemy.ClockLotation clockLotation)
    {   
        clock.SetClocks((int)clockLotation,3,"Spark");
        animator.SetBool("casting", true);
        GameObject game = LockOn(targetGameObject);
        CreatAttackArea(7,3,GetRotation(game));
        yield return new WaitForSeconds(3);
        animator.SetBool("casting", false);
        CreatAttackEffect(8, transform.position,3,GetRotation(game));
    }
    public void CrossBoom_discus(int i){
        StartCoroutine(crossboom(i));
    }
    /// <summary>
    /// The attack itself comes from the boss field's CrossBoom, called at once; this object only
    /// shows a 1.5 s Missile clock and the casting pose.
    /// </summary>
    IEnumerator crossboom(int i)
    {
        
        boss.CrossBoom(i);
        clock.SetClocks(0,1.5f,"Missile");
        animator.SetBool("casting",true);
        yield return new WaitForSeconds(1.5f);
        animator.SetBool("casting",false);
    }
}
