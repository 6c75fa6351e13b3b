/*
 * Runs a boss fight as timed coroutine scripts. Start picks a script by difficulty. Each script
 * fires attack patterns at fixed second offsets: line volleys, locking balls, mud balls, triangle
 * sweeps, burrowing and leaping out. Random branch choices are drawn once per script. Most attack
 * helpers spawn a warning area first, wait a few seconds, then spawn the damaging prefab or call
 * the inherited attack methods. The methods share several pieces of state. The spawn-point lists
 * are built in ResetBacks. The mouths list collects locking balls so they can later be stopped and
 * exploded together. The damage field is set just before each hit. The coroutine field holds the
 * current stage of the hard chain.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Boss_mouse : Boss
{
	/// <summary>
	/// Initialises fields and caches this object's components before any Start runs, so the
	/// coroutines started from Start can rely on them.
	/// </summary>
	private void Awake()
	{
		_shields = new ParticleSystem[3];
		this.rotation = 0f;
		this.isTurnAround = false;
		// Keeps the starting HP, and the two stage thresholds below are computed from the same
		// starting HP.
		this.InfactHP = this.HP;
		// Integer math multiplies before dividing so small HP keeps its precision. For example, HP
		// 15 gives 135 / 10 = 13 here, and 60 / 5 = 12 on the next line. HP 1000 gives 900 and
		// 800.
		this.Hp_Limit_0 = this.HP * 9 / 10;
		this.Hp_Limit_1 = this.HP * 4 / 5;
		this.SpriteRenderer = base.GetComponent<SpriteRenderer>();
		this.CircleCollider2D = base.GetComponent<CircleCollider2D>();
		this.animator = base.GetComponent<Animator>();
	}

	/// <summary>
	/// Calls the four inherited per-step methods once per physics tick, in this fixed order.
	/// </summary>
	private void FixedUpdate()
	{
		this.RotationTurnningCoundDown();
		this.DashDetalTime();
		this.PushDetalTime();
		this.RotationTurnningAngleCoundDown();
	}

	/// <summary>
	/// Looks up scene objects by name. If any named object is missing, Find returns null and the
	/// chained access throws, which aborts the rest of Start.
	/// </summary>
	private void Start()
	{
		this.clock = this._clock.GetComponent<CreatAnyUI>();
		this.mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		this._center = GameObject.Find("Back_24").transform.position;
		// The script starts before ResetBacks fills the point lists. This works only because each
		// script waits at least a second before it first touches backs_16 or back_9;
		// StartCoroutine runs a coroutine just up to its first yield.
		this.StartTimeLine(this._difficulty);
		this._safePoint = GameObject.Find("DOWN").transform.position;
		this.tr = GameObject.Find("Audio/FootSteps").GetComponent<NumberPool>();
		this.ResetTargetObj();
		this.SetDamageFly();
		this.ResetBacks();
		// Shield particles begin stopped. Apair plays them again only when _damageSub is set.
		this._shields[0].Stop();
	}

	/// <summary>
	/// Only the hard script's handle is kept in coroutine. The easy script is started without one,
	/// and any other difficulty starts nothing.
	/// </summary>
	private void StartTimeLine(enemy.difficulty difficulty)
	{
		switch (difficulty)
		{
		case enemy.difficulty.easy:
			base.StartCoroutine(this.TimeLine_easy());
			return;
		case enemy.difficulty.hard:
			// The hard difficulty also raises this flag before its script begins.
			this._damage_Plus = true;
			this.coroutine = base.StartCoroutine(this.TimeLine_Hard());
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// The opening stage of the hard fight runs once for about 75.25 seconds (the sum of its waits)
	/// and then hands off to hard_0. Its three random picks make the pattern mirror itself. A lane
	/// or corner used early on is answered later by its counterpart.
	/// </summary>
	private IEnumerator TimeLine_Hard()
	{
		// road and road2 each choose between two branches, and road3 chooses among four. Each is
		// drawn once, so every switch below that reads the same variable follows the same choice.
		int road = this._rand.Next(2);
		int road2 = this._rand.Next(2);
		int road3 = this._rand.Next(4);
		// This fourth draw is thrown away, but it still advances _rand, so it shifts every later
		// value that the generator produces.
		this._rand.Next(4);
		yield return new WaitForSeconds(4f);
		this.BreakOut(1);
		yield return new WaitForSeconds(3.75f);
		switch (road3)
		{
		case 0:
			this.Lines(0);
			break;
		case 1:
			this.Lines(1);
			break;
		case 2:
			this.Lines(2);
			break;
		case 3:
			this.Lines(3);
			break;
		}
		yield return new WaitForSeconds(1f);
		this.Jump(this._center);
		yield return new WaitForSeconds(1f);
		this.TurnAroundDown();
		yield return new WaitForSeconds(1f);
		// Same road3 as above, so this always fires the partner lane of the first volley.
		switch (road3)
		{
		case 0:
			this.Lines(1);
			break;
		case 1:
			this.Lines(0);
			break;
		case 2:
			this.Lines(3);
			break;
		case 3:
			this.Lines(2);
			break;
		}
		yield return new WaitForSeconds(5f);
		// Locking balls land on one of backs_16 indices 0, 15, 12 or 3. The next block uses the
		// other index of the same pair, so road3 = 2 places index 12 and then index 3.
		switch (road3)
		{
		case 0:
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			break;
		case 1:
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			break;
		case 2:
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			break;
		case 3:
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			break;
		}
		yield return new WaitForSeconds(5f);
		// Mirrors the previous block: each road3 case places the index that the earlier block did
		// not use.
		switch (road3)
		{
		case 0:
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			break;
		case 1:
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			break;
		case 2:
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			break;
		case 3:
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			break;
		}
		yield return new WaitForSeconds(5f);
		// A directional volley and a pair of locking balls start together. road picks the
		// direction and the half of backs_16 (indices 0/3 or 12/15). road2 picks which index in
		// that half.
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		}
		// For example, road = 1 with road2 = 0 places backs_16[12] here, and the matching block
		// five seconds later places backs_16[3].
		switch (road)
		{
		case 0:
			switch (road2)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[0]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[3]));
				break;
			}
			break;
		case 1:
			switch (road2)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[12]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[15]));
				break;
			}
			break;
		}
		yield return new WaitForSeconds(5f);
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		}
		switch (road)
		{
		case 0:
			switch (road2)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[15]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[12]));
				break;
			}
			break;
		case 1:
			switch (road2)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[3]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[0]));
				break;
			}
			break;
		}
		yield return new WaitForSeconds(5f);
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			break;
		}
		yield return new WaitForSeconds(7f);
		this.LineChange(this.Hp_Limit_0, this.hard_0());
		yield return new WaitForSeconds(0.25f);
		switch (road2)
		{
		case 0:
			this.Trangles(6, true);
			break;
		case 1:
			this.Trangles(6, false);
			break;
		}
		yield return new WaitForSeconds(4f);
		switch (road2)
		{
		case 0:
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[15]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[12]));
				break;
			}
			break;
		case 1:
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[3]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[0]));
				break;
			}
			break;
		}
		yield return new WaitForSeconds(2f);
		switch (road2)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		}
		yield return new WaitForSeconds(4f);
		switch (road2)
		{
		case 0:
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[0]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[3]));
				break;
			}
			break;
		case 1:
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.lockingballs(this.backs_16[12]));
				break;
			case 1:
				base.StartCoroutine(this.lockingballs(this.backs_16[15]));
				break;
			}
			break;
		}
		yield return new WaitForSeconds(2f);
		switch (road2)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		}
		yield return new WaitForSeconds(2f);
		switch (road2)
		{
		case 0:
			this.Trangles(6, false);
			break;
		case 1:
			this.Trangles(6, true);
			break;
		}
		yield return new WaitForSeconds(11f);
		// A second call with the same threshold and the same next stage, placed after the middle
		// section of the script.
		this.LineChange(this.Hp_Limit_0, this.hard_0());
		yield return new WaitForSeconds(0.25f);
		// Fires both line volleys of a pair in the same frame, in an order that depends on road3.
		// The pairs are 0 with 2 and 1 with 3, which differ from the pairs used earlier.
		switch (road3)
		{
		case 0:
			this.Lines(2);
			this.Lines(0);
			break;
		case 1:
			this.Lines(3);
			this.Lines(1);
			break;
		case 2:
			this.Lines(0);
			this.Lines(2);
			break;
		case 3:
			this.Lines(1);
			this.Lines(3);
			break;
		}
		yield return new WaitForSeconds(7f);
		// Reached about 75.25 seconds after Start if nothing stops this routine. The new stage's
		// handle replaces the one stored for the opening script.
		this.coroutine = base.StartCoroutine(this.hard_0());
		yield break;
	}

	/// <summary>
	/// The middle hard stage runs once for about 59.25 seconds. It starts with a ten-sweep cast,
	/// then uses mud balls on the back_9 points and locking balls on four backs_16 indices, and
	/// finally chains into hard_1. It draws its own random picks, independent of the opening stage.
	/// </summary>
	private IEnumerator hard_0()
	{
		int road = this._rand.Next(2);
		int road2 = this._rand.Next(2);
		int road3 = this._rand.Next(4);
		this._rand.Next(4);
		// Only road2 picks the flag for this cast. The ten sweeps start 0.85 s apart, so the last
		// one begins about 7.65 s in.
		switch (road2)
		{
		case 0:
			this.Trangles(10, true);
			break;
		case 1:
			this.Trangles(10, false);
			break;
		}
		yield return new WaitForSeconds(17f);
		// mudballs with a position spawns immediately, so these four land in the same frame.
		base.StartCoroutine(this.mudballs(this.back_9[0]));
		base.StartCoroutine(this.mudballs(this.back_9[2]));
		base.StartCoroutine(this.mudballs(this.back_9[6]));
		base.StartCoroutine(this.mudballs(this.back_9[8]));
		yield return new WaitForSeconds(1.5f);
		base.StartCoroutine(this.lockingballs(this.backs_16[0]));
		base.StartCoroutine(this.lockingballs(this.backs_16[3]));
		base.StartCoroutine(this.lockingballs(this.backs_16[12]));
		base.StartCoroutine(this.lockingballs(this.backs_16[15]));
		yield return new WaitForSeconds(14f);
		// Builds a hard_1 iterator for LineChange together with the second threshold, in the same
		// way as the opening stage.
		this.LineChange(this.Hp_Limit_1, this.hard_1());
		yield return new WaitForSeconds(0.25f);
		// The no-argument overload aims at targetGameObject rather than a fixed point.
		base.StartCoroutine(this.mudballs());
		// Spawns three of the four back_9 points 0, 2, 6 and 8, leaving one out. road3 = 0 omits
		// index 0, 1 omits 2, 2 omits 6 and 3 omits 8.
		switch (road3)
		{
		case 0:
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			break;
		case 1:
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			break;
		case 2:
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			break;
		case 3:
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			break;
		}
		// The two waits add up to 5.25 seconds before the next line volley.
		yield return new WaitForSeconds(0.75f);
		yield return new WaitForSeconds(4.5f);
		switch (road3)
		{
		case 0:
			this.Lines(1);
			break;
		case 1:
			this.Lines(0);
			break;
		case 2:
			this.Lines(3);
			break;
		case 3:
			this.Lines(2);
			break;
		}
		yield return new WaitForSeconds(5f);
		// As in the opening stage, road chooses both the volley direction and which half of
		// backs_16 receives locking balls. The block five seconds later swaps both.
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		}
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			break;
		case 1:
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			break;
		}
		yield return new WaitForSeconds(5f);
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		}
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			break;
		case 1:
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			break;
		}
		yield return new WaitForSeconds(5f);
		this.LineChange(this.Hp_Limit_1, this.hard_1());
		yield return new WaitForSeconds(0.25f);
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			break;
		}
		yield return new WaitForSeconds(6f);
		// Reached about 59.25 seconds after hard_0 starts. Stores the looping stage's handle in
		// coroutine.
		this.coroutine = base.StartCoroutine(this.hard_1());
		yield break;
	}

	/// <summary>
	/// The final hard stage repeats one long pass for as long as the component stays active and
	/// enabled. At the end of each pass, road and road2 are flipped and road3 and road4 are
	/// redrawn, so consecutive passes mirror each other.
	/// </summary>
	private IEnumerator hard_1()
	{
		int road = this._rand.Next(2);
		int road2 = this._rand.Next(2);
		int road3 = this._rand.Next(4);
		// Unlike the earlier stages, the fourth draw is kept here; it chooses the mud-ball pair
		// near the end of each pass.
		int road4 = this._rand.Next(4);
		// The condition is checked only at the start of each pass. Disabling the component lets
		// the current pass finish before the loop exits, because Unity stops coroutines when the
		// GameObject is deactivated, not when the component is disabled.
		while (base.isActiveAndEnabled)
		{
			// The boss burrows first (three seconds of casting and then hiding). The volleys after
			// it run while the boss is off the field.
			this.Disapair();
			yield return new WaitForSeconds(6f);
			// road fixes the order of four volleys 1.5 s apart: down, left, right, up, or the
			// reverse order for road = 1.
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				break;
			}
			yield return new WaitForSeconds(1.5f);
			// The three back_9 points left out here differ from hard_0. road3 = 0 omits index 2, 1
			// omits 0, 2 omits 6 and 3 omits 8.
			switch (road3)
			{
			case 0:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 1:
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 2:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 3:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				break;
			}
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				break;
			}
			yield return new WaitForSeconds(0.75f);
			switch (road3)
			{
			case 0:
				this.Lines(2);
				this.Lines(0);
				break;
			case 1:
				this.Lines(3);
				this.Lines(1);
				break;
			case 2:
				this.Lines(0);
				this.Lines(2);
				break;
			case 3:
				this.Lines(1);
				this.Lines(3);
				break;
			}
			yield return new WaitForSeconds(0.75f);
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				break;
			}
			// BreakOut(1) follows the target for 2 s and lands 1.5 s later. That brings the boss
			// back on field before the locking balls seven seconds later.
			yield return new WaitForSeconds(3f);
			this.BreakOut(1);
			yield return new WaitForSeconds(7f);
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			yield return new WaitForSeconds(2f);
			this.TurnAround();
			yield return new WaitForSeconds(2f);
			this.TurnAround();
			yield return new WaitForSeconds(0.5f);
			this.Jump(this._center);
			yield return new WaitForSeconds(0.5f);
			this.TurnAroundDown();
			yield return new WaitForSeconds(3.5f);
			// Each charge adds 25 to _damage_Bace, and nothing in this class subtracts it. After
			// three passes of this loop it has grown by 75.
			base.StartCoroutine(this.charge());
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			yield return new WaitForSeconds(2f);
			switch (road2)
			{
			case 0:
				this.Trangles(6, true);
				break;
			case 1:
				this.Trangles(6, false);
				break;
			}
			yield return new WaitForSeconds(4.5f);
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			yield return new WaitForSeconds(6.5f);
			base.StartCoroutine(this.mudballs());
			yield return new WaitForSeconds(5f);
			base.StartCoroutine(this.mudballs());
			yield return new WaitForSeconds(2.5f);
			switch (road2)
			{
			case 0:
				this.Trangles(6, false);
				break;
			case 1:
				this.Trangles(6, true);
				break;
			}
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			yield return new WaitForSeconds(7f);
			switch (road2)
			{
			case 0:
				this.Trangles(10, true);
				break;
			case 1:
				this.Trangles(10, false);
				break;
			}
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			yield return new WaitForSeconds(10f);
			base.StartCoroutine(this.aroundbalss_1(1));
			yield return new WaitForSeconds(4.5f);
			switch (road3)
			{
			case 0:
				this.Lines(0);
				break;
			case 1:
				this.Lines(1);
				break;
			case 2:
				this.Lines(2);
				break;
			case 3:
				this.Lines(3);
				break;
			}
			yield return new WaitForSeconds(1.5f);
			switch (road3)
			{
			case 0:
				this.Lines(1);
				break;
			case 1:
				this.Lines(0);
				break;
			case 2:
				this.Lines(3);
				break;
			case 3:
				this.Lines(2);
				break;
			}
			yield return new WaitForSeconds(8f);
			// Two of the four back_9 points are chosen by road3, and a targeted mud ball is added
			// straight after.
			switch (road3)
			{
			case 0:
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 1:
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 2:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				break;
			case 3:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				break;
			}
			base.StartCoroutine(this.mudballs());
			yield return new WaitForSeconds(2.5f);
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			yield return new WaitForSeconds(9f);
			// Starts the six-second stop-then-explode sequence on every locking ball still alive
			// in mouths.
			this.Test_explo();
			yield return new WaitForSeconds(1.5f);
			// road2 chooses between a left/right pair and an up/down pair of gradual volleys. Four
			// seconds later it fires the matching gradual lines (2 and 3, or 0 and 1).
			switch (road2)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss_gradually(enemy.Direction.right));
				base.StartCoroutine(this.fowardbalss_gradually(enemy.Direction.left));
				yield return new WaitForSeconds(4f);
				this.Lines_gradually(2);
				this.Lines_gradually(3);
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss_gradually(enemy.Direction.up));
				base.StartCoroutine(this.fowardbalss_gradually(enemy.Direction.down));
				yield return new WaitForSeconds(4f);
				this.Lines_gradually(0);
				this.Lines_gradually(1);
				break;
			}
			yield return new WaitForSeconds(9f);
			switch (road2)
			{
			case 0:
				this.Trangles(10, false);
				break;
			case 1:
				this.Trangles(10, true);
				break;
			}
			yield return new WaitForSeconds(7f);
			this.Lines_gradually(0);
			this.Lines_gradually(1);
			yield return new WaitForSeconds(8f);
			base.StartCoroutine(this.aroundbalss_1(1));
			yield return new WaitForSeconds(4.5f);
			this.Lines_gradually(0);
			this.Lines_gradually(1);
			this.Lines_gradually(2);
			this.Lines_gradually(3);
			yield return new WaitForSeconds(11f);
			base.StartCoroutine(this.aroundbalss_1(0));
			yield return new WaitForSeconds(3.5f);
			switch (road4)
			{
			case 0:
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 1:
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				base.StartCoroutine(this.mudballs(this.back_9[8]));
				break;
			case 2:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[6]));
				break;
			case 3:
				base.StartCoroutine(this.mudballs(this.back_9[0]));
				base.StartCoroutine(this.mudballs(this.back_9[2]));
				break;
			}
			base.StartCoroutine(this.mudballs());
			yield return new WaitForSeconds(2.5f);
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			yield return new WaitForSeconds(8f);
			base.StartCoroutine(this.aroundbalss_1(2));
			yield return new WaitForSeconds(6f);
			// The flag depends on the player's area: 1 and 4 pass false, 2 and 3 pass true. Any
			// other value skips the cast.
			switch (this.playerCara.GetPlayerArea())
			{
			case 1:
				this.Trangles(10, false);
				break;
			case 2:
				this.Trangles(10, true);
				break;
			case 3:
				this.Trangles(10, true);
				break;
			case 4:
				this.Trangles(10, false);
				break;
			}
			yield return new WaitForSeconds(13f);
			this.Test_explo();
			yield return new WaitForSeconds(7f);
			// From here to the end of the pass, the sequence repeats the second half of
			// TimeLine_easy step for step.
			this.Reject(enemy.ClockLotation.mid);
			yield return new WaitForSeconds(1.5f);
			this.BeatBack(road2);
			yield return new WaitForSeconds(5f);
			base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			yield return new WaitForSeconds(1.5f);
			switch (road3)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				break;
			case 2:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				break;
			case 3:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				break;
			}
			yield return new WaitForSeconds(5f);
			base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.mid));
			yield return new WaitForSeconds(3f);
			if (road2 == 0)
			{
				base.StartCoroutine(this.lockingballs(this.backs_16[0]));
				base.StartCoroutine(this.lockingballs(this.backs_16[3]));
			}
			else
			{
				base.StartCoroutine(this.lockingballs(this.backs_16[12]));
				base.StartCoroutine(this.lockingballs(this.backs_16[15]));
			}
			yield return new WaitForSeconds(6.75f);
			this.Reject(enemy.ClockLotation.mid);
			yield return new WaitForSeconds(3f);
			if (road2 == 0)
			{
				this.Foward(1);
				yield return new WaitForSeconds(4f);
				this.BeatBack(1);
			}
			else
			{
				this.Foward(0);
				yield return new WaitForSeconds(4f);
				this.BeatBack(0);
			}
			yield return new WaitForSeconds(3f);
			this.Foward(road2);
			yield return new WaitForSeconds(4.5f);
			if (road == 0)
			{
				this.Lines_gradually(4);
				this.Lines_gradually(5);
			}
			else
			{
				this.Lines_gradually(6);
				this.Lines_gradually(7);
			}
			yield return new WaitForSeconds(7.5f);
			this.Foward(road2);
			yield return new WaitForSeconds(3f);
			if (road2 == 0)
			{
				this.BeatBack(1);
			}
			else
			{
				this.BeatBack(0);
			}
			yield return new WaitForSeconds(3f);
			this.Foward(1);
			this.Foward(0);
			yield return new WaitForSeconds(7.5f);
			this.BeatBack(road2);
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			yield return new WaitForSeconds(2.5f);
			// road is 0 or 1 here. Both values fire up and down in the same frame, only in a
			// different call order.
			switch (road)
			{
			case 0:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				break;
			case 1:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
				base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
				break;
			case 2:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				break;
			case 3:
				base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
				break;
			}
			yield return new WaitForSeconds(3f);
			if (road2 == 0)
			{
				this.BeatBack(1);
			}
			else
			{
				this.BeatBack(0);
			}
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.mid));
			yield return new WaitForSeconds(4.5f);
			this.Lines_gradually(5);
			this.Lines_gradually(4);
			yield return new WaitForSeconds(4f);
			this.Lines_gradually(2);
			this.Lines_gradually(3);
			yield return new WaitForSeconds(4.5f);
			this.BeatBack(road2);
			yield return new WaitForSeconds(2.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			yield return new WaitForSeconds(7f);
			this.Reject(enemy.ClockLotation.mid);
			yield return new WaitForSeconds(4.5f);
			this.BeatBack(road2);
			yield return new WaitForSeconds(0.75f);
			this.Reject(enemy.ClockLotation.mid);
			yield return new WaitForSeconds(0.25f);
			base.StartCoroutine(this.mudballs(this.back_9[0]));
			base.StartCoroutine(this.mudballs(this.back_9[2]));
			base.StartCoroutine(this.mudballs(this.back_9[6]));
			base.StartCoroutine(this.mudballs(this.back_9[8]));
			yield return new WaitForSeconds(2.25f);
			base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
			yield return new WaitForSeconds(4f);
			if (road2 == 0)
			{
				this.BeatBack(1);
			}
			else
			{
				this.BeatBack(0);
			}
			yield return new WaitForSeconds(2.8f);
			this.Reject(enemy.ClockLotation.left);
			yield return new WaitForSeconds(0.75f);
			base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.right));
			yield return new WaitForSeconds(4.5f);
			// Flips both two-way picks. For example, a pass with road 0 and road2 1 is followed by
			// a pass with road 1 and road2 0.
			if (road == 1)
			{
				road = 0;
			}
			else
			{
				road = 1;
			}
			if (road2 == 1)
			{
				road2 = 0;
			}
			else
			{
				road2 = 1;
			}
			// road3 and road4 are redrawn rather than flipped, so their choices may repeat between
			// passes.
			road3 = this._rand.Next(4);
			road4 = this._rand.Next(4);
			yield return new WaitForSeconds(0.5f);
		}
		yield break;
	}

	/// <summary>
	/// The easy fight is a single pass of about 125.3 seconds of waits with no loop and no stage
	/// change. After a leap in, a charge and a reject, it alternates triangle casts, mud balls,
	/// side volleys and knock-backs. Its handle is never stored.
	/// </summary>
	private IEnumerator TimeLine_easy()
	{
		int road = this._rand.Next(2);
		int road2 = this._rand.Next(2);
		int road3 = this._rand.Next(4);
		// This unused fourth draw only advances the generator, matching the other scripts.
		this._rand.Next(4);
		yield return new WaitForSeconds(1f);
		this.BreakOut(1);
		yield return new WaitForSeconds(4f);
		this.Jump(this._center);
		yield return new WaitForSeconds(1f);
		this.TurnAroundDown();
		yield return new WaitForSeconds(1f);
		base.StartCoroutine(this.charge());
		yield return new WaitForSeconds(4f);
		this.Reject(enemy.ClockLotation.mid);
		yield return new WaitForSeconds(3f);
		this.BeatBack(road2);
		yield return new WaitForSeconds(5f);
		base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
		base.StartCoroutine(this.mudballs(this.back_9[0]));
		base.StartCoroutine(this.mudballs(this.back_9[2]));
		base.StartCoroutine(this.mudballs(this.back_9[6]));
		base.StartCoroutine(this.mudballs(this.back_9[8]));
		yield return new WaitForSeconds(1.5f);
		// road3 picks one of four orders for a pair of opposite volleys 1.5 s apart. This makes
		// that branch take 1.5 s longer than the rest of the script.
		switch (road3)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		case 2:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			break;
		case 3:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			break;
		}
		yield return new WaitForSeconds(5f);
		base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.mid));
		yield return new WaitForSeconds(4f);
		// road2 = 0 places locking balls at backs_16 indices 0 and 3; any other value places them
		// at 12 and 15.
		if (road2 == 0)
		{
			base.StartCoroutine(this.lockingballs(this.backs_16[0]));
			base.StartCoroutine(this.lockingballs(this.backs_16[3]));
		}
		else
		{
			base.StartCoroutine(this.lockingballs(this.backs_16[12]));
			base.StartCoroutine(this.lockingballs(this.backs_16[15]));
		}
		yield return new WaitForSeconds(6.75f);
		this.Reject(enemy.ClockLotation.mid);
		yield return new WaitForSeconds(4f);
		if (road2 == 0)
		{
			this.Foward(1);
			yield return new WaitForSeconds(4f);
			this.BeatBack(1);
		}
		else
		{
			this.Foward(0);
			yield return new WaitForSeconds(4f);
			this.BeatBack(0);
		}
		yield return new WaitForSeconds(3f);
		this.Foward(road2);
		yield return new WaitForSeconds(4.5f);
		if (road == 0)
		{
			this.Lines_gradually(4);
			this.Lines_gradually(5);
		}
		else
		{
			this.Lines_gradually(6);
			this.Lines_gradually(7);
		}
		yield return new WaitForSeconds(7.5f);
		this.Foward(road2);
		yield return new WaitForSeconds(3f);
		if (road2 == 0)
		{
			this.BeatBack(1);
		}
		else
		{
			this.BeatBack(0);
		}
		yield return new WaitForSeconds(3f);
		this.Foward(1);
		this.Foward(0);
		yield return new WaitForSeconds(7.5f);
		this.BeatBack(road2);
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
		base.StartCoroutine(this.mudballs(this.back_9[0]));
		base.StartCoroutine(this.mudballs(this.back_9[2]));
		base.StartCoroutine(this.mudballs(this.back_9[6]));
		base.StartCoroutine(this.mudballs(this.back_9[8]));
		yield return new WaitForSeconds(2.5f);
		switch (road)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			break;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
			base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
			break;
		case 2:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			break;
		case 3:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			break;
		}
		yield return new WaitForSeconds(3f);
		if (road2 == 0)
		{
			this.BeatBack(1);
		}
		else
		{
			this.BeatBack(0);
		}
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.mid));
		yield return new WaitForSeconds(4.5f);
		this.Lines_gradually(5);
		this.Lines_gradually(4);
		yield return new WaitForSeconds(4f);
		this.Lines_gradually(2);
		this.Lines_gradually(3);
		yield return new WaitForSeconds(4.5f);
		this.BeatBack(road2);
		yield return new WaitForSeconds(2.5f);
		base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
		base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
		yield return new WaitForSeconds(7f);
		this.Reject(enemy.ClockLotation.mid);
		yield return new WaitForSeconds(4.5f);
		this.BeatBack(road2);
		yield return new WaitForSeconds(0.75f);
		this.Reject(enemy.ClockLotation.mid);
		yield return new WaitForSeconds(0.25f);
		base.StartCoroutine(this.mudballs(this.back_9[0]));
		base.StartCoroutine(this.mudballs(this.back_9[2]));
		base.StartCoroutine(this.mudballs(this.back_9[6]));
		base.StartCoroutine(this.mudballs(this.back_9[8]));
		yield return new WaitForSeconds(2.25f);
		base.StartCoroutine(this.trangle4(0, enemy.ClockLotation.mid));
		yield return new WaitForSeconds(4f);
		if (road2 == 0)
		{
			this.BeatBack(1);
		}
		else
		{
			this.BeatBack(0);
		}
		yield return new WaitForSeconds(2.8f);
		this.Reject(enemy.ClockLotation.left);
		yield return new WaitForSeconds(0.5f);
		// The last cast of the easy fight moves the clock to the right slot after a reject on the
		// left slot.
		base.StartCoroutine(this.trangle4(1, enemy.ClockLotation.right));
		yield break;
	}

	/// <summary>
	/// Starts a one-shot triangle cast from the boss's current facing. Pattern 0 covers sectors 0,
	/// 2, 3, 5, 7 and 8, and any other value covers 1, 4, 6 and 9. Between them the two patterns
	/// cover all ten 36-degree sectors.
	/// </summary>
	private IEnumerator trangle4(int i, enemy.ClockLotation clockLotation = enemy.ClockLotation.mid)
	{
		this.clock.SetClocks((int)clockLotation, 2.5f, "Muddy");
		this.animator.SetBool("casting", true);
		// Saved so that each sector can be aimed relative to the boss's rotation when the cast
		// starts.
		this.angle = base.transform.eulerAngles.z;
		// A single-argument call resolves to the trangle_0(int number) overload. C# prefers the
		// candidate that needs no default for an omitted optional parameter, so these sectors use
		// angle.
		if (i == 0)
		{
			base.StartCoroutine(this.trangle_0(0));
			base.StartCoroutine(this.trangle_0(2));
			base.StartCoroutine(this.trangle_0(3));
			base.StartCoroutine(this.trangle_0(5));
			base.StartCoroutine(this.trangle_0(7));
			base.StartCoroutine(this.trangle_0(8));
		}
		else
		{
			base.StartCoroutine(this.trangle_0(1));
			base.StartCoroutine(this.trangle_0(4));
			base.StartCoroutine(this.trangle_0(6));
			base.StartCoroutine(this.trangle_0(9));
		}
		// This routine ends after 2.5 s, but the sector coroutines it started keep running on
		// their own for another second.
		yield return new WaitForSeconds(2.5f);
		yield break;
	}

	/// <summary>
	/// Reached only when a bool is passed, as from trangle. It aims sector i at an absolute angle
	/// of i × 36 degrees, so sector 7 points at 252 degrees whatever way the boss faces.
	/// </summary>
	private IEnumerator trangle_0(int i, bool wiseclock = true)
	{
		Quaternion rotation;
		if (wiseclock)
		{
			rotation = Quaternion.Euler(0f, 0f, (float)(i * 36));
		}
		else
		{
			rotation = Quaternion.Euler(0f, 0f, (float)(i * 36));
		}
		// Requires trangels_areas and trangels to have more than i entries. A ten-sweep cast reads
		// indices 0 to 9.
		Object.Instantiate<GameObject>(this.trangels_areas[i], base.transform.position, rotation);
		yield return new WaitForSeconds(2.5f);
		// Each sweep clears the casting flag when its first hit fires, so in a multi-sweep cast
		// the flag is cleared about 2.5 s after the first sweep.
		this.animator.SetBool("casting", false);
		// No yield separates setting damage from the attack calls, so no other coroutine can
		// change damage in between. The later stage sets its own value after the one-second wait.
		this.damage = this.GetDamage(2);
		CreatAnyBase.CreatAttackEffect(this, 0, 3f, rotation);
		this.CreatAttackAttack(0, rotation, 0.1f);
		yield return new WaitForSeconds(1f);
		this.damage = this.GetDamage(4);
		Object.Instantiate<GameObject>(this.trangels[i], base.transform.position, rotation);
		this.CreatAttackAttack(1, rotation, 5.5f);
		yield break;
	}

	/// <summary>
	/// The single-argument call reaches the angle-relative overload below, so it depends on angle
	/// having been set by an earlier cast.
	/// </summary>
	public void Trangle(int number)
	{
		base.StartCoroutine(this.trangle_0(number));
	}

	/// <summary>
	/// Like the other overload, but the sector is offset by the facing saved in angle. For example,
	/// angle 90 with number 3 aims at 198 degrees. This overload does not touch the casting flag.
	/// </summary>
	private IEnumerator trangle_0(int number)
	{
		Quaternion rotation = Quaternion.Euler(0f, 0f, this.angle + (float)(number * 36));
		Object.Instantiate<GameObject>(this.trangels_areas[number], base.transform.position, rotation);
		yield return new WaitForSeconds(2.5f);
		this.damage = this.GetDamage(2);
		CreatAnyBase.CreatAttackEffect(this, 0, 3f, rotation);
		this.CreatAttackAttack(0, rotation, 0.1f);
		yield return new WaitForSeconds(1f);
		this.damage = this.GetDamage(4);
		Object.Instantiate<GameObject>(this.trangels[number], base.transform.position, rotation);
		this.CreatAttackAttack(1, rotation, 5.5f);
		yield break;
	}

	/// <summary>
	/// Shows a 2.5 s clock once, then starts `times` sweeps 0.85 s apart. For times = 10, the last
	/// sweep starts at 7.65 s, first hits at 10.15 s, and fires its second stage at 11.15 s.
	/// </summary>
	private IEnumerator trangle(int times, bool wiseclock = true)
	{
		this.clock.SetClocks(0, 2.5f, "Muddy");
		this.animator.SetBool("casting", true);
		this.angle = base.transform.eulerAngles.z;
		for (int i = 0; i < times; i++)
		{
			// Passing wiseclock picks the bool overload, so sweeps from this loop use absolute
			// angles, not angle.
			base.StartCoroutine(this.trangle_0(i, wiseclock));
			yield return new WaitForSeconds(0.85f);
		}
		yield break;
	}

	/// <summary>
	/// Public entry point that starts a multi-sweep cast as a coroutine; see trangle.
	/// </summary>
	public void Trangles(int times, bool wiseclock = true)
	{
		base.StartCoroutine(this.trangle(times, wiseclock));
	}

	/// <summary>
	/// Gradual volleys use the band that starts at index 8 of the volley arrays. Instantiate with
	/// only a prefab keeps the prefab's own position and rotation.
	/// </summary>
	private IEnumerator fowardbalss_gradually(enemy.Direction direction)
	{
		Object.Instantiate<GameObject>(this.fowardBalls_area[(int)(direction + 8)]);
		yield return new WaitForSeconds(3f);
		Object.Instantiate<GameObject>(this.fowardBalls[(int)(direction + 8)]);
		yield break;
	}

	/// <summary>
	/// The area prefab and the volley prefab share an index, so entry k of fowardBalls_area is the
	/// warning for entry k of fowardBalls. The volley appears three seconds after its warning.
	/// </summary>
	private IEnumerator fowardbalss(enemy.Direction direction)
	{
		Object.Instantiate<GameObject>(this.fowardBalls_area[(int)direction]);
		yield return new WaitForSeconds(3f);
		Object.Instantiate<GameObject>(this.fowardBalls[(int)direction]);
		yield break;
	}

	/// <summary>
	/// Fires all four directional volleys in the same frame.
	/// </summary>
	public void Foward()
	{
		base.StartCoroutine(this.fowardbalss(enemy.Direction.down));
		base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
		base.StartCoroutine(this.fowardbalss(enemy.Direction.up));
		base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
	}

	/// <summary>
	/// 0 fires left and 1 fires right. Any other value does nothing.
	/// </summary>
	public void Foward(int i)
	{
		switch (i)
		{
		case 0:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.left));
			return;
		case 1:
			base.StartCoroutine(this.fowardbalss(enemy.Direction.right));
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Line volleys use the band that starts at index 4. For example, Lines(3) reads entry 7 of
	/// both arrays.
	/// </summary>
	private IEnumerator linebalss(int i)
	{
		Object.Instantiate<GameObject>(this.fowardBalls_area[i + 4]);
		yield return new WaitForSeconds(3f);
		Object.Instantiate<GameObject>(this.fowardBalls[i + 4]);
		yield break;
	}

	public void Lines(int i)
	{
		base.StartCoroutine(this.linebalss(i));
	}

	/// <summary>
	/// Gradual lines use the band that starts at index 12. Lines_gradually(7) reads entry 19, so
	/// the arrays need at least 20 entries for the calls in this class.
	/// </summary>
	private IEnumerator linebalss_g(int i)
	{
		Object.Instantiate<GameObject>(this.fowardBalls_area[i + 12]);
		yield return new WaitForSeconds(3f);
		Object.Instantiate<GameObject>(this.fowardBalls[i + 12]);
		yield break;
	}

	public void Lines_gradually(int i)
	{
		base.StartCoroutine(this.linebalss_g(i));
	}

	/// <summary>
	/// Warns and then spawns pairs of locking balls at backs[a[i]] and backs[a[i] + 1] for the
	/// first `amouts` entries of a. For example, if a starts with 4, amouts = 1 uses backs 4 and 5.
	/// a has six entries, so amouts must be at most 6 and backs needs twelve points.
	/// </summary>
	private IEnumerator aroundbalss(int amouts)
	{
		for (int i = 0; i < amouts; i++)
		{
			CreatAnyBase.CreatAttackArea(this, 4, this.backs[this.a[i]], 3f);
			CreatAnyBase.CreatAttackArea(this, 4, this.backs[this.a[i] + 1], 3f);
		}
		yield return new WaitForSeconds(3f);
		for (int j = 0; j < amouts; j++)
		{
			// Keeps the spawned mouth component so that StopMouths and Explosion can reach it
			// later.
			this.mouths.Add(Object.Instantiate<GameObject>(this.lockingBalls[1], this.backs[this.a[j]], Quaternion.Euler(0f, 0f, 0f)).GetComponent<mouth>());
			this.mouths.Add(Object.Instantiate<GameObject>(this.lockingBalls[1], this.backs[this.a[j] + 1], Quaternion.Euler(0f, 0f, 0f)).GetComponent<mouth>());
		}
		yield break;
	}

	/// <summary>
	/// Shows an area for three seconds at a fixed point, then spawns a locking ball there and
	/// records it in mouths.
	/// </summary>
	private IEnumerator lockingballs(Vector3 vector)
	{
		CreatAnyBase.CreatAttackArea(this, 4, vector, 3f);
		yield return new WaitForSeconds(3f);
		this.mouths.Add(Object.Instantiate<GameObject>(this.lockingBalls[0], vector, Quaternion.Euler(0f, 0f, 0f)).GetComponent<mouth>());
		yield break;
	}

	/// <summary>
	/// Group n covers backs indices 4n to 4n + 3. For example, aroundbalss_1(2) uses points 8 to
	/// 11, so backs needs twelve points for group 2.
	/// </summary>
	private IEnumerator aroundbalss_1(int amouts)
	{
		for (int i = amouts * 4; i < (amouts + 1) * 4; i++)
		{
			CreatAnyBase.CreatAttackArea(this, 4, this.backs[i], 3f);
		}
		yield return new WaitForSeconds(3f);
		for (int j = amouts * 4; j < (amouts + 1) * 4; j++)
		{
			this.mouths.Add(Object.Instantiate<GameObject>(this.lockingBalls[1], this.backs[j], Quaternion.Euler(0f, 0f, 0f)).GetComponent<mouth>());
		}
		yield break;
	}

	public void AroundBalls(int i)
	{
		base.StartCoroutine(this.aroundbalss(i));
	}

	/// <summary>
	/// Places an area that follows the target, then after four seconds locks a position and drops a
	/// mud ball on it. Mud balls are not added to mouths, so the stop and explosion passes never
	/// reach them.
	/// </summary>
	private IEnumerator mudballs()
	{
		GameObject area = Object.Instantiate<GameObject>(this.attackArea[3], this.targetGameObject.transform.position, this.targetGameObject.transform.rotation);
		area.GetComponent<Follow>()._gameobjectBornThis = this.targetGameObject;
		yield return new WaitForSeconds(4f);
		// The object returned by LockOn is kept only to read its position. It is destroyed 0.75 s
		// after the mud ball spawns.
		GameObject tagert = this.LockOn(this.targetGameObject);
		Object.Destroy(area);
		Object.Instantiate<GameObject>(this.lockingBalls[2], tagert.transform.position, Quaternion.Euler(Vector3.zero));
		yield return new WaitForSeconds(0.75f);
		Object.Destroy(tagert);
		yield break;
	}

	/// <summary>
	/// Returns the mud ball so the caller can keep it.
	/// </summary>
	public GameObject MudBallss(Vector3 vector)
	{
		return Object.Instantiate<GameObject>(this.lockingBalls[2], vector, Quaternion.Euler(Vector3.zero));
	}

	/// <summary>
	/// This routine has no yield, so StartCoroutine runs it to completion and the mud ball exists
	/// as soon as the call returns.
	/// </summary>
	private IEnumerator mudballs(Vector3 evctor)
	{
		Object.Instantiate<GameObject>(this.lockingBalls[2], evctor, Quaternion.Euler(Vector3.zero));
		yield break;
	}

	/// <summary>
	/// Follows the target with a marker for two seconds, then locks a spot and warns there for 1.5
	/// s. The boss then reappears on that spot with a single hit and no aftershocks.
	/// </summary>
	private IEnumerator breakOut_0()
	{
		Object.Instantiate<GameObject>(this.lockOn[1], this.targetGameObject.transform.position, this.targetGameObject.transform.rotation).GetComponent<Follow>()._gameobjectBornThis = this.targetGameObject;
		yield return new WaitForSeconds(2f);
		GameObject tagert = this.LockOn(this.targetGameObject);
		CreatAnyBase.CreatAttackArea(this, 0, tagert.transform.position, 1.5f);
		yield return new WaitForSeconds(1.5f);
		this.damage = this.GetDamage(1);
		// Moves the boss before Apair, so the sprite and collider switch on at the landing spot.
		base.transform.position = tagert.transform.position;
		this.Apair();
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 1, tagert.transform.position, 3f);
		this.CreatAttackAttack(2, tagert.transform.position, 0.1f);
		Object.Destroy(tagert);
		yield break;
	}

	/// <summary>
	/// Lands on a fixed point after a 1.5 s warning, followed by three aftershocks one second
	/// apart. It does not call Apair, so the sprite and collider stay as they were.
	/// </summary>
	private IEnumerator breakOut_1(Vector3 vector)
	{
		CreatAnyBase.CreatAttackArea(this, 0, vector, 1.5f);
		yield return new WaitForSeconds(1.5f);
		this.damage = this.GetDamage(1);
		base.transform.position = vector;
		this.animator.SetTrigger("jumpin");
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 1, vector, 3f);
		this.CreatAttackAttack(2, vector, 0.1f);
		// Each aftershock is warned one second ahead by an area. Area 1 leads to effect 2 and
		// attack 3, area 2 to effect 3 and attack 4, and area 7 to effect 7 and attack 7.
		CreatAnyBase.CreatAttackArea(this, 1, vector, 1f);
		yield return new WaitForSeconds(1f);
		// The aftershocks do not reassign damage, so each uses whatever damage holds when it
		// fires. Another cast may have changed it during the waits.
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 2, vector, 3f);
		this.CreatAttackAttack(3, vector, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 2, vector, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 3, vector, 3f);
		this.CreatAttackAttack(4, vector, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 7, vector, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 7, vector, 3f);
		this.CreatAttackAttack(7, vector, 0.1f);
		yield break;
	}

	/// <summary>
	/// Same sequence as the fixed-point breakOut_1, except that it calls Apair on landing, so the
	/// boss becomes visible and targetable there.
	/// </summary>
	private IEnumerator breakOut_2(Vector3 vector)
	{
		CreatAnyBase.CreatAttackArea(this, 0, vector, 1.5f);
		yield return new WaitForSeconds(1.5f);
		this.damage = this.GetDamage(1);
		base.transform.position = vector;
		this.Apair();
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 1, vector, 3f);
		this.CreatAttackAttack(2, vector, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 1, vector, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 2, vector, 3f);
		this.CreatAttackAttack(3, vector, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 2, vector, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 3, vector, 3f);
		this.CreatAttackAttack(4, vector, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 7, vector, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 7, vector, 3f);
		this.CreatAttackAttack(7, vector, 0.1f);
		yield break;
	}

	/// <summary>
	/// Combines breakOut_0's target tracking with the aftershock sequence. The spot is locked after
	/// two seconds and every later strike reuses that locked spot.
	/// </summary>
	private IEnumerator breakOut_1()
	{
		Object.Instantiate<GameObject>(this.lockOn[1], this.targetGameObject.transform.position, this.targetGameObject.transform.rotation).GetComponent<Follow>()._gameobjectBornThis = this.targetGameObject;
		yield return new WaitForSeconds(2f);
		GameObject tagert = this.LockOn(this.targetGameObject);
		CreatAnyBase.CreatAttackArea(this, 0, tagert.transform.position, 1.5f);
		yield return new WaitForSeconds(1.5f);
		this.damage = this.GetDamage(1);
		base.transform.position = tagert.transform.position;
		this.Apair();
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 1, tagert.transform.position, 3f);
		this.CreatAttackAttack(2, tagert.transform.position, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 1, tagert.transform.position, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 2, tagert.transform.position, 3f);
		this.CreatAttackAttack(3, tagert.transform.position, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 2, tagert.transform.position, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 3, tagert.transform.position, 3f);
		this.CreatAttackAttack(4, tagert.transform.position, 0.1f);
		CreatAnyBase.CreatAttackArea(this, 7, tagert.transform.position, 1f);
		yield return new WaitForSeconds(1f);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 7, tagert.transform.position, 3f);
		this.CreatAttackAttack(7, tagert.transform.position, 0.1f);
		Object.Destroy(tagert);
		yield break;
	}

	/// <summary>
	/// 0 selects the single landing and 1 the landing with aftershocks. Other values do nothing.
	/// </summary>
	public void BreakOut(int i)
	{
		switch (i)
		{
		case 0:
			base.StartCoroutine(this.breakOut_0());
			return;
		case 1:
			base.StartCoroutine(this.breakOut_1());
			return;
		default:
			return;
		}
	}

	public void BreakOut(Vector3 vector)
	{
		base.StartCoroutine(this.breakOut_1(vector));
	}

	public void BreakOut_0(Vector3 vector)
	{
		base.StartCoroutine(this.breakOut_2(vector));
	}

	/// <summary>
	/// The area follows the given object for three seconds. The effect spawns where the area ended
	/// up, not where it started.
	/// </summary>
	private IEnumerator flow(GameObject tagert)
	{
		GameObject gameObject = Object.Instantiate<GameObject>(this.attackArea[3], tagert.transform.position, Quaternion.Euler(0f, 0f, 0f));
		gameObject.GetComponent<Follow>()._gameobjectBornThis = tagert;
		yield return new WaitForSeconds(3f);
		Object.Instantiate<GameObject>(this.attackEffect[4], gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
		Object.Destroy(gameObject);
		yield break;
	}

	public void Flow()
	{
		base.StartCoroutine(this.flow(this.targetGameObject));
	}

	/// <summary>
	/// Shows the reject cast on the chosen clock slot for 2.5 s with its area, then sets damage and
	/// fires attack and effect slot 8.
	/// </summary>
	private IEnumerator reject(enemy.ClockLotation clockLotation)
	{
		this.clock.SetClocks((int)clockLotation, 2.5f, "Reject");
		this.animator.SetBool("casting", true);
		CreatAnyBase.CreatAttackArea(this, 8, 2.5f);
		yield return new WaitForSeconds(2.5f);
		this.animator.SetBool("casting", false);
		this.damage = this.GetDamage(3);
		this.PlayWeapons(14);
		this.CreatAttackAttack(8, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 8, 2f);
		yield break;
	}

	/// <summary>
	/// 0 uses slot 9 and any other value uses slot 10. The sequence is area, then effect 4.5 s
	/// later, then attack 0.5 s after that, five seconds in all.
	/// </summary>
	private IEnumerator beatbackk(int i)
	{
		if (i == 0)
		{
			Object.Instantiate<GameObject>(this.attackArea[9]);
			yield return new WaitForSeconds(4.5f);
			Object.Instantiate<GameObject>(this.attackEffect[9]);
			yield return new WaitForSeconds(0.5f);
			Object.Instantiate<GameObject>(this.attackAttack[9]);
		}
		else
		{
			Object.Instantiate<GameObject>(this.attackArea[10]);
			yield return new WaitForSeconds(4.5f);
			Object.Instantiate<GameObject>(this.attackEffect[10]);
			yield return new WaitForSeconds(0.5f);
			Object.Instantiate<GameObject>(this.attackAttack[10]);
		}
		yield break;
	}

	public void BeatBack(int i)
	{
		base.StartCoroutine(this.beatbackk(i));
	}

	public void Reject(enemy.ClockLotation clockLotation = enemy.ClockLotation.mid)
	{
		base.StartCoroutine(this.reject(clockLotation));
	}

	/// <summary>
	/// Collects the child positions of three named scene objects, in hierarchy order, into the
	/// point lists the scripts index into. It also prepares the shuffled pair starts for
	/// aroundbalss and an empty mouths list.
	/// </summary>
	private void ResetBacks()
	{
		this.back = GameObject.Find("Back_mouse");
		this.backs = new List<Vector3>();
		this.backs_16 = new List<Vector3>();
		this.back_9 = new List<Vector3>();
		// Transform enumerates its direct children in sibling order, so list index k is the k-th
		// child. Reordering children in the scene changes which point every hard-coded index
		// refers to.
		foreach (object obj in this.back.transform)
		{
			Transform transform = (Transform)obj;
			this.backs.Add(transform.position);
			Debug.Log(transform.position);
		}
		foreach (object obj2 in GameObject.Find("Back_16").transform)
		{
			Transform transform2 = (Transform)obj2;
			this.backs_16.Add(transform2.position);
			Debug.Log(transform2.position);
		}
		foreach (object obj3 in GameObject.Find("Back_9").transform)
		{
			Transform transform3 = (Transform)obj3;
			this.back_9.Add(transform3.position);
			Debug.Log(transform3.position);
		}
		this.road_5 = this._rand.Next(2);
		// Even starts 0 to 10 name six pairs of backs points, (0,1) through (10,11), for
		// aroundbalss.
		this.a = new int[]
		{
			0,
			2,
			4,
			6,
			8,
			10
		};
		CaraMove.RandOrder(this.a);
		// Replaces any earlier list, so mouths spawned before a reset are no longer tracked.
		this.mouths = new List<mouth>();
	}

	/// <summary>
	/// Drops entries whose mouth has been destroyed. Unity's overloaded == reports destroyed
	/// objects as null.
	/// </summary>
	private void ResetList()
	{
		// Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
		// With [m0, destroyed, m2], index 2 is checked, then 1 is removed, and index 0 is
		// unaffected.
		for (int i = this.mouths.Count - 1; i >= 0; i--)
		{
			if (this.mouths[i] == null)
			{
				this.mouths.RemoveAt(i);
			}
		}
	}

	public void Test_explo()
	{
		base.StartCoroutine(this.explosionMouths());
	}

	/// <summary>
	/// Six seconds in total: a 2.5 s Activate cast whose effect appears at 2.15 s, then a stop of
	/// all mouths, a one-second pause, and a 2.5 s Explosion cast before they detonate.
	/// </summary>
	private IEnumerator explosionMouths()
	{
		this.clock.SetClocks(0, 2.5f, "Activate");
		this.animator.SetBool("casting", true);
		yield return new WaitForSeconds(2.15f);
		CreatAnyBase.CreatAttackEffect(this, 5, 2f);
		yield return new WaitForSeconds(0.35f);
		this.animator.SetBool("casting", false);
		this.StopMouths();
		yield return new WaitForSeconds(1f);
		this.clock.SetClocks(0, 2.5f, "Explosion");
		this.animator.SetBool("casting", true);
		yield return new WaitForSeconds(2.5f);
		this.animator.SetBool("casting", false);
		this.PlayWeapons(16);
		this.Explosion();
		yield break;
	}

	/// <summary>
	/// Prunes destroyed entries first, then stops every mouth that is still listed.
	/// </summary>
	private void StopMouths()
	{
		this.ResetList();
		foreach (mouth mouth in this.mouths)
		{
			// Exceptions from one mouth are swallowed, so a failing entry does not stop the
			// others.
			try
			{
				mouth.StopMove();
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Mouths stay in the list after exploding. They leave it only once they are destroyed and a
	/// later ResetList prunes them.
	/// </summary>
	private void Explosion()
	{
		this.ResetList();
		foreach (mouth mouth in this.mouths)
		{
			try
			{
				mouth.Explosion();
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Overlapping calls each re-enable the collider when their own delay ends. The one with the
	/// shorter remaining delay turns it back on first, and disapair's switch-off can be undone by
	/// one still running.
	/// </summary>
	private IEnumerator SetColliderEnable(float delay)
	{
		this.CircleCollider2D.enabled = false;
		yield return new WaitForSeconds(delay);
		this.CircleCollider2D.enabled = true;
		yield break;
	}

	/// <summary>
	/// The z axis is ignored because both points become Vector2. If anything throws, the target is
	/// reset and 0 is returned.
	/// </summary>
	private float GetDistanceFromCenter()
	{
		float result;
		try
		{
			result = Vector2.Distance(base.transform.position, this._center);
		}
		catch
		{
			this.ResetTargetObj();
			result = 0f;
		}
		return result;
	}

	/// <summary>
	/// Dashes toward the centre for 0.5 s with the collider off for the same time. The trigger is
	/// reset before it is set so that a pending trigger does not fire twice.
	/// </summary>
	public void JumpCross()
	{
		this.AutoTurnAround(this._center);
		base.StartCoroutine(this.SetColliderEnable(0.5f));
		this.Dash(0.5f, 10f);
		this.animator.ResetTrigger("jump");
		this.animator.SetTrigger("jump");
	}

	/// <summary>
	/// Pushes away from the target for 0.4 s with the collider off for the same span.
	/// </summary>
	public void JumpBack()
	{
		this.AutoTurnAround(this.targetGameObject);
		base.StartCoroutine(this.SetColliderEnable(0.4f));
		this.Push(16.5f, 0.4f);
		this.animator.ResetTrigger("jump");
		this.animator.SetTrigger("jump");
	}

	/// <summary>
	/// Tweens toward the point over 0.5 s. DOLocalMove sets localPosition, so a world point like
	/// _center lands correctly only when the boss has no parent or an untransformed one.
	/// </summary>
	public void Jump(Vector3 vector)
	{
		this.AutoTurnAround(vector);
		base.StartCoroutine(this.SetColliderEnable(0.5f));
		base.transform.DOLocalMove(vector, 0.5f, false);
		this.animator.ResetTrigger("jump");
		this.animator.SetTrigger("jump");
	}

	/// <summary>
	/// A distance over 4 units crosses toward the centre, for example at distance 5. Up to 4,
	/// including the 0 returned on failure, the boss jumps back.
	/// </summary>
	private void JumpBackOrCross()
	{
		if (this.GetDistanceFromCenter() > 4f)
		{
			this.JumpCross();
			return;
		}
		this.JumpBack();
	}

	public void Disapair()
	{
		base.StartCoroutine(this.disapair());
	}

	/// <summary>
	/// Three seconds in all, matching the Burrow clock: 1.5 s casting, a one-second jump start,
	/// then 0.5 s until the landing hit. After the hit the boss becomes untargetable and invisible
	/// and is parked at _safePoint.
	/// </summary>
	private IEnumerator disapair()
	{
		this.clock.SetClocks(0, 3f, "Burrow");
		this.animator.SetBool("casting", true);
		CreatAnyBase.CreatAttackArea(this, 5, base.transform.position, 3f);
		yield return new WaitForSeconds(1.5f);
		this.animator.SetBool("casting", false);
		this.animator.SetTrigger("startjump");
		yield return new WaitForSeconds(1f);
		this.animator.ResetTrigger("startjump");
		this.animator.SetTrigger("jumpin");
		yield return new WaitForSeconds(0.5f);
		this.damage = this.GetDamage(1);
		this.ShakeCamera(0.5f, 0.15f);
		CreatAnyBase.CreatAttackEffect(this, 1, 3f);
		this.CreatAttackAttack(2, 0.1f);
		// Clears the player's target, so nothing stays locked on the hidden boss.
		CaraMove.instance._targetEnemyGameObject = null;
		this.StopParticleSystem(0);
		// The material set here is switched back only by charge.
		this.SpriteRenderer.material = this.material_1;
		this.CircleCollider2D.enabled = false;
		this._shields[0].Stop();
		this.SpriteRenderer.enabled = false;
		base.transform.position = this._safePoint;
		yield break;
	}

	/// <summary>
	/// Reverses disapair's hiding: the boss becomes the player's target again, its collider and
	/// sprite switch on, and the shield plays only when _damageSub is set.
	/// </summary>
	private void Apair()
	{
		CaraMove.instance._targetEnemyGameObject = base.gameObject;
		this.CircleCollider2D.enabled = true;
		if (this._damageSub)
		{
			this._shields[0].Play();
		}
		this.SpriteRenderer.enabled = true;
		this.animator.SetTrigger("jumpin");
	}

	/// <summary>
	/// A three-second Charge cast. Its effect appears at 2.6 s, and at 3 s the material and
	/// particle system change and base damage rises.
	/// </summary>
	private IEnumerator charge()
	{
		this.clock.SetClocks(0, 3f, "Charge");
		this.animator.SetBool("casting", true);
		yield return new WaitForSeconds(2.6f);
		CreatAnyBase.CreatAttackEffect(this, 11, 2f);
		yield return new WaitForSeconds(0.4f);
		this.SpriteRenderer.material = this.material;
		this.PlayParticleSystem(0);
		this.animator.SetBool("casting", false);
		this.PlayWeapons(16);
		// The increase builds up with every charge and is never undone in this class.
		this._damage_Bace += 25;
		yield break;
	}

	/// <summary>
	/// The parent object whose children supply the backs points.
	/// </summary>
	private GameObject back;

	/// <summary>
	/// Pair points for aroundbalss and group points for aroundbalss_1. Group 2 needs twelve
	/// entries.
	/// </summary>
	private List<Vector3> backs;

	/// <summary>
	/// Points for locking balls. The scripts use only indices 0, 3, 12 and 15.
	/// </summary>
	private List<Vector3> backs_16;

	/// <summary>
	/// Points for fixed mud balls. The scripts use only indices 0, 2, 6 and 8.
	/// </summary>
	private List<Vector3> back_9;

	/// <summary>
	/// Even start indices into backs, each naming the pair a[i] and a[i] + 1.
	/// </summary>
	private int[] a;

	private int road_5;

	/// <summary>
	/// Locking balls that are still tracked for the stop and explosion passes. ResetList prunes
	/// destroyed entries.
	/// </summary>
	private List<mouth> mouths;

	/// <summary>
	/// Banded by offset: directions at 0, lines at 4, gradual directions at 8, gradual lines at 12.
	/// Each entry matches the same index in fowardBalls_area.
	/// </summary>
	public GameObject[] fowardBalls;

	public GameObject[] fowardBalls_area;

	public GameObject[] lockingBalls;

	public GameObject[] trangels;

	public GameObject[] trangels_areas;

	/// <summary>
	/// The boss's z rotation saved when a triangle cast starts. It is read only by the
	/// angle-relative trangle_0 overload.
	/// </summary>
	private float angle;

	/// <summary>
	/// Switched off while hidden or jumping, and on again by Apair or SetColliderEnable.
	/// </summary>
	private CircleCollider2D CircleCollider2D;
}
