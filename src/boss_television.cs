/*
 * Runs a scripted boss fight as a chain of Unity coroutines. Start picks one timeline by
 * difficulty, and that timeline fires attacks at fixed delays: sweeping beams, lock-on missiles,
 * spreading "plus" blasts, spawned eye turrets, paired big balls joined by a line, area strikes
 * and wide sparks. Positions come from two point grids read from scene objects "Back_24" and
 * "Back_16". Shared state ties the attacks together. eyeslist collects every spawned eye so later
 * volleys can fire from all living eyes. _bigballs holds the two current balls between their spawn
 * and the moment a timeline turns them loose. The damage field is overwritten by whichever area
 * attack resolved last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

public class boss_television : Boss
{
	private void Awake()
	{
		// Three slots each, although the shown code only ever writes ball slots 0 and 1.
		this._shields = new ParticleSystem[3];
		this._bigballs = new GameObject[3];
		// Every eye that eye() spawns is appended here and stays until ResetEyesList finds it
		// destroyed.
		this.eyeslist = new List<eyes>();
		// Builds the fixed and shuffled blast-point tables once, so every RandPlus call in this
		// fight walks the same shuffled order.
		this.ResetLocation_Plus();
		this.rotation = 0f;
		this.isTurnAround = false;
		// InfactHP starts equal to HP.
		this.InfactHP = this.HP;
		// Hp_Limit_0 is nine tenths of the starting HP; for HP 1000 this is 1000 * 9 / 10 = 900.
		// TimeLine_Hard passes it to LineChange.
		this.Hp_Limit_0 = this.HP * 9 / 10;
		this.SpriteRenderer = base.GetComponent<SpriteRenderer>();
		this.animator = base.GetComponent<Animator>();
	}

	private void Start()
	{
		// clock must be set before the timeline starts, because every timeline schedules its
		// warnings through clock.SetClocks.
		this.clock = this._clock.GetComponent<CreatAnyUI>();
		// StartCoroutine runs the chosen timeline up to its first yield right away. Each
		// timeline's first yield is a multi-second wait reached before any grid index is read, so
		// GetLocations, called three lines later, fills the grids in time.
		this.StartTimeLine(this._difficulty);
		this.ResetTargetObj();
		this.SetDamageFly();
		this.GetLocations();
	}

	private void GetLocations()
	{
		// locations is read by indices 2 to 63 across the class, so "Back_24" must yield at least
		// 64 points. locations_16 is read by indices 1 to 15, so "Back_16" must yield at least 16.
		this.locations = GameObject.Find("Back_24").GetComponent<SetAreaPosition>().GetLocations();
		this.locations_16 = GameObject.Find("Back_16").GetComponent<SetAreaPosition>().GetLocations();
	}

	private void StartTimeLine(enemy.difficulty difficulty)
	{
		// Only Hard keeps its Coroutine handle, which lets StopCorous stop that timeline; Easy and
		// Test run until the object is disabled or destroyed.
		switch (difficulty)
		{
		case enemy.difficulty.Easy:
			base.StartCoroutine(this.TimeLine_easy());
			return;
		case enemy.difficulty.Hard:
			// _damage_Plus is set only on Hard, before its timeline starts.
			this._damage_Plus = true;
			this.coroutine = base.StartCoroutine(this.TimeLine_Hard());
			return;
		case enemy.difficulty.Test:
			base.StartCoroutine(this.Test());
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// A single run, with no loop, of the ball-line and eye-wall set piece that hard_0 plays after
	/// its "angry" trigger, followed by a sweep from the middle clock slot.
	/// </summary>
	private IEnumerator Test()
	{
		int road_1 = this._rand.Next(2);
		int road_2 = 0;
		yield return new WaitForSeconds(5f);
		this.clock.SetClocks(1, 3f, "Funnel");
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(1f);
		base.StartCoroutine(this.Reject(enemy.ClockLotation.right));
		yield return new WaitForSeconds(1f);
		// Four eyes per step at 0.5 s intervals fill the outer rows first (7, 6, 63, 62) and work
		// inward to 31 and 30. Every eye fires its own beam 4.5 s after it is spawned.
		base.StartCoroutine(this.eye(7));
		base.StartCoroutine(this.eye(6));
		base.StartCoroutine(this.eye(63));
		base.StartCoroutine(this.eye(62));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(14));
		base.StartCoroutine(this.eye(15));
		base.StartCoroutine(this.eye(54));
		base.StartCoroutine(this.eye(55));
		yield return new WaitForSeconds(0.5f);
		if (road_2 == 1)
		{
			// This ball goes into _bigballs slot 1. It spawns 5 s after this call and is destroyed
			// 10 s after spawning.
			this.BigBall(this.locations_16[7], 1);
		}
		else
		{
			this.BigBall(this.locations_16[11], 1);
		}
		base.StartCoroutine(this.eye(22));
		base.StartCoroutine(this.eye(23));
		base.StartCoroutine(this.eye(46));
		base.StartCoroutine(this.eye(47));
		yield return new WaitForSeconds(0.5f);
		if (road_2 == 1)
		{
			this.Area(2);
		}
		else
		{
			this.Area(1);
		}
		base.StartCoroutine(this.eye(38));
		base.StartCoroutine(this.eye(39));
		base.StartCoroutine(this.eye(31));
		base.StartCoroutine(this.eye(30));
		yield return new WaitForSeconds(4f);
		if (road_2 == 1)
		{
			// Slot 0 is queued about 4.5 s after slot 1, so it spawns about 9.5 s after slot 1 was
			// requested, just before the homing step below.
			this.BigBall(this.locations_16[5], 0);
		}
		else
		{
			this.BigBall(this.locations_16[9], 0);
		}
		yield return new WaitForSeconds(3f);
		this.Plus_Eyes();
		yield return new WaitForSeconds(2f);
		if (road_2 == 1)
		{
			this.BallLine_Y(this.locations_16[6]);
		}
		else
		{
			this.BallLine_Y(this.locations_16[10]);
		}
		yield return new WaitForSeconds(1f);
		// Taking the ball-1 call as time 0, both balls exist here: slot 1 spawned at 5 s and slot
		// 0 at 9.5 s, and this line runs at 10.5 s. Only ball 0 is turned to face down before both
		// homing scripts are enabled.
		this._bigballs[0].transform.up = Vector3.down;
		this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
		this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
		yield return new WaitForSeconds(2f);
		this.Beam_2();
		yield return new WaitForSeconds(2f);
		// The balls are removed after 2 s of flight, ahead of their own timed destroy, and the
		// follow-up Area_x/Area_y effects go off at that point.
		UnityEngine.Object.Destroy(this._bigballs[0]);
		UnityEngine.Object.Destroy(this._bigballs[1]);
		if (road_2 == 1)
		{
			this.Area_x(2);
			this.Area_y(1);
		}
		else
		{
			this.Area_x(2);
			this.Area_y(2);
		}
		yield return new WaitForSeconds(1f);
		if (road_2 == 1)
		{
			this.MasterSpark_3();
		}
		else
		{
			this.MasterSpark_2();
		}
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(2f);
		base.StartCoroutine(this.Reject(enemy.ClockLotation.mid));
		yield return new WaitForSeconds(4f);
		yield break;
	}

	private IEnumerator TimeLine_easy()
	{
		// Each of road and road_2 is rolled once as 0 or 1 and then shapes every pass of the
		// endless loop below.
		int road = this._rand.Next(2);
		int road_2 = this._rand.Next(2);
		yield return new WaitForSeconds(6f);
		// The opening is a fixed tutorial-paced run of single beams, lock-on missiles and pairs of
		// eyes before the repeating loop starts.
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		yield return new WaitForSeconds(5f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(9f);
		this.Beam_Locking();
		yield return new WaitForSeconds(9f);
		this.Beam_Locking();
		yield return new WaitForSeconds(9f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(9f);
		this.clock.SetClocks(0, 3f, "Funnel");
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(2f);
		base.StartCoroutine(this.eye(7));
		base.StartCoroutine(this.eye(63));
		yield return new WaitForSeconds(7f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(3f);
		this.Eyes_All();
		yield return new WaitForSeconds(5f);
		this.Eyes_All();
		yield return new WaitForSeconds(3.5f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		yield return new WaitForSeconds(4f);
		this.Eyes_All();
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(4f);
		this.Eyes_All();
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		yield return new WaitForSeconds(4f);
		this.Eyes_All();
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		// Odd beam areas 1, 3 and 5 fire together, then the even ones 0, 2 and 4 after 4 s, so the
		// two half-sets cover alternating lanes.
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 2));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 4));
		yield return new WaitForSeconds(8f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(4f);
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
		yield return new WaitForSeconds(4f);
		this.Beam_2();
		yield return new WaitForSeconds(10f);
		this.MasterSpark_0();
		yield return new WaitForSeconds(6f);
		// Each blast aims at the target's position at the moment of the call, so the three shots 5
		// s apart follow the player's movement.
		base.StartCoroutine(this.plusBalls(this.targetGameObject.transform.position));
		yield return new WaitForSeconds(5f);
		base.StartCoroutine(this.plusBalls(this.targetGameObject.transform.position));
		yield return new WaitForSeconds(5f);
		base.StartCoroutine(this.plusBalls(this.targetGameObject.transform.position));
		// The loop never ends on its own and repeats the same fixed schedule. The only variation
		// comes from road and road_2, chosen before the loop.
		for (;;)
		{
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(1f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.eye(7));
			base.StartCoroutine(this.eye(63));
			yield return new WaitForSeconds(7f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(5.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(2f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(0.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(30));
			base.StartCoroutine(this.eye(38));
			yield return new WaitForSeconds(7f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(5.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(2f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(0.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(22));
			base.StartCoroutine(this.eye(46));
			yield return new WaitForSeconds(7f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(5.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(5.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(2.5f);
			this.Beam_2();
			yield return new WaitForSeconds(10f);
			this.MasterSpark_1();
			yield return new WaitForSeconds(6f);
			// road_2 chooses one of two mirrored orders for the four Area strikes in a pass. With
			// road_2 = 0 they come as 0, 1, 2, 3; with 1 they come as 3, 2, 1, 0.
			if (road_2 == 0)
			{
				this.Area(0);
			}
			else
			{
				this.Area(3);
			}
			yield return new WaitForSeconds(4f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			this.Plus_Eyes();
			yield return new WaitForSeconds(1f);
			// Eight eyes at indices 7, 15, ... 63, each 8 apart, are placed one every 0.5 s, so
			// the whole row is laid over 3.5 s.
			base.StartCoroutine(this.eye(7));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(15));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(23));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(31));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(39));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(47));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(55));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(63));
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(4f);
			if (road_2 == 0)
			{
				this.Area(1);
			}
			else
			{
				this.Area(2);
			}
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(6f);
			this.Eyes_All();
			yield return new WaitForSeconds(2.5f);
			base.StartCoroutine(this.Beam_3());
			yield return new WaitForSeconds(1.5f);
			if (road_2 == 0)
			{
				this.Area(2);
			}
			else
			{
				this.Area(1);
			}
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(6f);
			this.Eyes_All();
			yield return new WaitForSeconds(4f);
			if (road_2 == 0)
			{
				this.Area(3);
			}
			else
			{
				this.Area(0);
			}
			yield return new WaitForSeconds(4f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(6f);
			this.Eyes_All();
			yield return new WaitForSeconds(4f);
			// The shared damage field becomes GetDamage(8) when this sweep lands 5 s later.
			this.Aoe();
			yield return new WaitForSeconds(6f);
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 4));
			yield return new WaitForSeconds(4f);
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 4));
			yield return new WaitForSeconds(3f);
			// Left and right clock slots alternate here while the same even lanes fire again.
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 4));
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 4));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.left, 4));
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 0));
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 2));
			base.StartCoroutine(this.beam(enemy.ClockLotation.right, 4));
			yield return new WaitForSeconds(6f);
			// Both blocks, the sweep-plus-eyes block and the spark-plus-eyes block, run in every
			// pass. road only sets their order: road 0 runs the sweep block first, road 1 runs the
			// spark block first.
			if (road == 0)
			{
				base.StartCoroutine(this.aoe(enemy.ClockLotation.left));
				yield return new WaitForSeconds(3f);
				this.clock.SetClocks(2, 3f, "Funnel");
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.eye(36));
				base.StartCoroutine(this.eye(28));
				yield return new WaitForSeconds(1f);
				base.StartCoroutine(this.eye(22));
				base.StartCoroutine(this.eye(46));
				yield return new WaitForSeconds(6f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(4f);
				this.Plus_Eyes();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(2f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(1.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(2.5f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				yield return new WaitForSeconds(1f);
				this.Beam_2();
				yield return new WaitForSeconds(10f);
			}
			else
			{
				// The spark warning takes clock slot 1 and the eye warning slot 2, so both show at
				// once.
				this.clock.SetClocks(1, 3f, "Spark");
				base.StartCoroutine(this.masterSpark(1));
				this.clock.SetClocks(2, 3f, "Funnel");
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.eye(44));
				base.StartCoroutine(this.eye(20));
				yield return new WaitForSeconds(1f);
				base.StartCoroutine(this.eye(14));
				base.StartCoroutine(this.eye(54));
				yield return new WaitForSeconds(6f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(4f);
				this.Plus_Eyes();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(2f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(1.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(2.5f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				yield return new WaitForSeconds(1f);
				this.Beam_2();
				yield return new WaitForSeconds(10f);
			}
			// This test mirrors the one above: whichever block did not run there runs here.
			if (road == 1)
			{
				base.StartCoroutine(this.aoe(enemy.ClockLotation.left));
				yield return new WaitForSeconds(3f);
				this.clock.SetClocks(2, 3f, "Funnel");
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.eye(36));
				base.StartCoroutine(this.eye(28));
				yield return new WaitForSeconds(1f);
				base.StartCoroutine(this.eye(22));
				base.StartCoroutine(this.eye(46));
				yield return new WaitForSeconds(6f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(4f);
				this.Plus_Eyes();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(2f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(1.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(2.5f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				yield return new WaitForSeconds(1f);
				this.Beam_2();
				yield return new WaitForSeconds(10f);
			}
			else
			{
				this.clock.SetClocks(1, 3f, "Spark");
				base.StartCoroutine(this.masterSpark(1));
				this.clock.SetClocks(2, 3f, "Funnel");
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.eye(44));
				base.StartCoroutine(this.eye(20));
				yield return new WaitForSeconds(1f);
				base.StartCoroutine(this.eye(14));
				base.StartCoroutine(this.eye(54));
				yield return new WaitForSeconds(6f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(4f);
				this.Plus_Eyes();
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.mid, 5));
				yield return new WaitForSeconds(3f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(2f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(1.5f);
				this.Eyes_All();
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.left, 5));
				yield return new WaitForSeconds(1.5f);
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 1));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 3));
				base.StartCoroutine(this.beam(enemy.ClockLotation.right, 5));
				yield return new WaitForSeconds(2.5f);
				this.Plus_Eyes();
				yield return new WaitForSeconds(5.5f);
				this.Eyes_All();
				yield return new WaitForSeconds(1f);
				this.Beam_2();
				yield return new WaitForSeconds(10f);
			}
		}
	}

	private IEnumerator TimeLine_Hard()
	{
		// road is rolled but not read in this opening; road_2 picks mirrored ball and eye layouts.
		int road = this._rand.Next(2);
		int road_2 = this._rand.Next(2);
		yield return new WaitForSeconds(5f);
		// The opening stacks a double spark, a sweep, staggered eye rows and lane beams before the
		// main loop takes over.
		this.MasterSpark_2();
		yield return new WaitForSeconds(6f);
		base.StartCoroutine(this.aoe(enemy.ClockLotation.left));
		this.clock.SetClocks(2, 3f, "Funnel");
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.eye_part4());
		yield return new WaitForSeconds(5f);
		this.clock.SetClocks(0, 3f, "Funnel");
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(2f);
		base.StartCoroutine(this.eye_part5());
		this.Aoe();
		yield return new WaitForSeconds(5f);
		this.Beam_2();
		yield return new WaitForSeconds(5.1f);
		this.Eyes_All();
		yield return new WaitForSeconds(5f);
		this.clock.SetClocks(1, 3f, "Spark");
		base.StartCoroutine(this.masterSparks(0));
		this.clock.SetClocks(2, 3f, "Funnel");
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.eye_part6());
		yield return new WaitForSeconds(1.5f);
		// Areas 0 and 3 strike together here, while the staggered eye row from eye_part6 is still
		// being placed.
		this.Area(0);
		this.Area(3);
		yield return new WaitForSeconds(3.5f);
		this.clock.SetClocks(0, 3f, "Funnel");
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(2f);
		base.StartCoroutine(this.eye_part7());
		yield return new WaitForSeconds(3f);
		this.MasterSpark_3();
		yield return new WaitForSeconds(4.5f);
		this.Beam_2();
		yield return new WaitForSeconds(5.1f);
		this.Eyes_All();
		yield return new WaitForSeconds(7f);
		// LineChange gets the 90% HP threshold from Awake together with a fresh hard_0 enumerator.
		this.LineChange(this.Hp_Limit_0, this.hard_0());
		yield return new WaitForSeconds(0.25f);
		if (road_2 == 0)
		{
			this.BigBall(this.locations_16[9], 0);
		}
		else
		{
			this.BigBall(this.locations_16[5], 0);
		}
		yield return new WaitForSeconds(4.5f);
		this.Plus_Eyes();
		yield return new WaitForSeconds(3f);
		this.clock.SetClocks(0, 3f, "Funnel");
		this.Plus_Eyes();
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(2f);
		if (road_2 == 0)
		{
			base.StartCoroutine(this.eye_part7());
		}
		else
		{
			base.StartCoroutine(this.eye_part6());
		}
		yield return new WaitForSeconds(7f);
		this.Plus_Eyes();
		yield return new WaitForSeconds(4.5f);
		// The opening ends by starting hard_0's endless loop as a new coroutine. That loop rolls
		// its own road values and does not see this method's.
		base.StartCoroutine(this.hard_0());
		yield break;
	}

	private IEnumerator hard_0()
	{
		// Both values are rolled fresh for this loop. road_2 is flipped at the end of each pass,
		// so consecutive passes alternate between the two mirrored layouts.
		int road = this._rand.Next(2);
		int road_2 = this._rand.Next(2);
		for (;;)
		{
			if (road_2 == 0)
			{
				this.BigBall(this.locations_16[5], 0);
			}
			else
			{
				this.BigBall(this.locations_16[9], 0);
			}
			yield return new WaitForSeconds(4.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(3f);
			this.Beam_2();
			yield return new WaitForSeconds(5.1f);
			this.Eyes_All();
			yield return new WaitForSeconds(7f);
			if (road_2 == 1)
			{
				// road_2 = 1 strikes areas 1 and 3 together and the other branch strikes 0 and 2.
				// The pair is swapped later in the same pass, so each pass covers all four areas.
				this.Area(1);
				this.Area(3);
			}
			else
			{
				this.Area(0);
				this.Area(2);
			}
			yield return new WaitForSeconds(4.5f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(3f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.Plus_Eyes();
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				base.StartCoroutine(this.eye_part7());
			}
			else
			{
				base.StartCoroutine(this.eye_part6());
			}
			yield return new WaitForSeconds(7f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(2.5f);
			if (road_2 == 1)
			{
				this.Area(0);
				this.Area(2);
			}
			else
			{
				this.Area(1);
				this.Area(3);
			}
			yield return new WaitForSeconds(4.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(3f);
			this.Beam_2();
			yield return new WaitForSeconds(5.1f);
			this.Eyes_All();
			yield return new WaitForSeconds(5f);
			// The AudioSource is fetched again each pass and played with each face trigger: "sad"
			// here, then "angry" and "smile" later in the pass.
			AudioSource audio = base.GetComponent<AudioSource>();
			this.animator.SetTrigger("sad");
			audio.Play();
			yield return new WaitForSeconds(2f);
			// Both balls are requested together and spawn together 5 s later. With road_2 = 1 they
			// are at points 2 and 10, with the line at 6. With road_2 = 0 they are at 6 and 14,
			// with the line at 10. The line point is the index halfway between the two balls.
			if (road_2 == 1)
			{
				this.BigBall(this.locations_16[2], 0);
				this.BigBall(this.locations_16[10], 1);
			}
			else
			{
				this.BigBall(this.locations_16[6], 0);
				this.BigBall(this.locations_16[14], 1);
			}
			yield return new WaitForSeconds(5f);
			if (road_2 == 1)
			{
				// This runs 5 s after the BigBall calls, the same frame budget in which both balls
				// spawn.
				this.BallLine_X(this.locations_16[6]);
			}
			else
			{
				this.BallLine_X(this.locations_16[10]);
			}
			yield return new WaitForSeconds(1f);
			// The balls are turned to face each other before homing is enabled: slot 0 faces right
			// and slot 1 faces left.
			this._bigballs[0].transform.up = Vector3.right;
			this._bigballs[1].transform.up = Vector3.left;
			this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
			this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
			yield return new WaitForSeconds(4f);
			// After 4 s of flight the balls are destroyed here, which is before their own 10 s
			// timer, and the X and Y area effects fire at once.
			UnityEngine.Object.Destroy(this._bigballs[0]);
			UnityEngine.Object.Destroy(this._bigballs[1]);
			if (road_2 == 1)
			{
				this.Area_x(2);
				this.Area_y(1);
			}
			else
			{
				this.Area_x(2);
				this.Area_y(2);
			}
			yield return new WaitForSeconds(2.5f);
			// The lock-on missile aims at where the target stands at this call.
			this.Beam_Locking();
			yield return new WaitForSeconds(4.5f);
			if (road_2 == 1)
			{
				// This is the vertical version of the ball pattern: points 5 and 7 with the line
				// at 6, or 9 and 11 with the line at 10. Only ball 0 is turned to face down before
				// homing.
				this.BigBall(this.locations_16[5], 0);
				this.BigBall(this.locations_16[7], 1);
			}
			else
			{
				this.BigBall(this.locations_16[9], 0);
				this.BigBall(this.locations_16[11], 1);
			}
			yield return new WaitForSeconds(5f);
			if (road_2 == 1)
			{
				this.BallLine_Y(this.locations_16[6]);
			}
			else
			{
				this.BallLine_Y(this.locations_16[10]);
			}
			yield return new WaitForSeconds(1f);
			this._bigballs[0].transform.up = Vector3.down;
			this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
			this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
			yield return new WaitForSeconds(4f);
			UnityEngine.Object.Destroy(this._bigballs[0]);
			UnityEngine.Object.Destroy(this._bigballs[1]);
			if (road_2 == 1)
			{
				this.Area_x(2);
				this.Area_y(1);
			}
			else
			{
				this.Area_x(2);
				this.Area_y(2);
			}
			yield return new WaitForSeconds(1f);
			this.Area(0);
			this.Area(3);
			yield return new WaitForSeconds(1.5f);
			this.Beam_Locking();
			yield return new WaitForSeconds(9f);
			this.MasterSpark_3();
			yield return new WaitForSeconds(7f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(1f);
			if (road_2 == 0)
			{
				// The two eye-column orders use the same eight points (3 to 59, step 8) in
				// different sequences, chosen by road_2.
				base.StartCoroutine(this.eye_part8());
			}
			else
			{
				base.StartCoroutine(this.eye_part9());
			}
			// The left and right sweeps are 0.5 s apart.
			base.StartCoroutine(this.Reject(enemy.ClockLotation.left));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.Reject(enemy.ClockLotation.right));
			yield return new WaitForSeconds(6.5f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(6f);
			this.Beam_2();
			this.Eyes_All();
			yield return new WaitForSeconds(7f);
			this.clock.SetClocks(0, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			yield return new WaitForSeconds(1f);
			if (road_2 == 0)
			{
				base.StartCoroutine(this.eye_part8());
			}
			else
			{
				base.StartCoroutine(this.eye_part9());
			}
			base.StartCoroutine(this.Reject(enemy.ClockLotation.left));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.Reject(enemy.ClockLotation.right));
			yield return new WaitForSeconds(2f);
			if (road_2 == 0)
			{
				this.Area(0);
				this.Area(2);
			}
			else
			{
				this.Area(1);
				this.Area(3);
			}
			yield return new WaitForSeconds(4.5f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(4f);
			yield return new WaitForSeconds(2f);
			this.Beam_2();
			this.Eyes_All();
			// The long gap lets the preceding beams and eye volleys finish before the next spark
			// phase.
			yield return new WaitForSeconds(11f);
			this.clock.SetClocks(1, 3f, "Funnel");
			yield return new WaitForSeconds(2f);
			// masterSparks(1) casts spark 1 first and spark 0 1.5 s later, so it mirrors
			// masterSparks(0).
			this.clock.SetClocks(2, 3f, "Spark");
			base.StartCoroutine(this.masterSparks(1));
			yield return new WaitForSeconds(1f);
			if (road_2 == 0)
			{
				base.StartCoroutine(this.eye_part10());
			}
			else
			{
				base.StartCoroutine(this.eye_part6());
			}
			yield return new WaitForSeconds(1f);
			if (road_2 == 0)
			{
				this.Area(0);
			}
			else
			{
				this.Area(3);
			}
			yield return new WaitForSeconds(7f);
			if (road_2 == 0)
			{
				this.Area(2);
			}
			else
			{
				this.Area(1);
			}
			yield return new WaitForSeconds(3f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(4f);
			if (road_2 == 0)
			{
				this.Area(1);
			}
			else
			{
				this.Area(2);
			}
			yield return new WaitForSeconds(2f);
			this.MasterSpark_2();
			yield return new WaitForSeconds(3.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(1.5f);
			if (road_2 == 0)
			{
				this.Area(3);
			}
			else
			{
				this.Area(0);
			}
			yield return new WaitForSeconds(2f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(2f);
			this.Beam_2();
			yield return new WaitForSeconds(7f);
			this.animator.SetTrigger("angry");
			audio.Play();
			yield return new WaitForSeconds(2f);
			this.clock.SetClocks(1, 3f, "Funnel");
			this.PlayParticleSystem(1);
			yield return new WaitForSeconds(2f);
			this.StopParticleSystem(1);
			base.StartCoroutine(this.Reject(enemy.ClockLotation.right));
			yield return new WaitForSeconds(1f);
			base.StartCoroutine(this.eye(7));
			base.StartCoroutine(this.eye(6));
			base.StartCoroutine(this.eye(63));
			base.StartCoroutine(this.eye(62));
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.eye(14));
			base.StartCoroutine(this.eye(15));
			base.StartCoroutine(this.eye(54));
			base.StartCoroutine(this.eye(55));
			yield return new WaitForSeconds(0.5f);
			if (road_2 == 1)
			{
				this.BigBall(this.locations_16[7], 1);
			}
			else
			{
				this.BigBall(this.locations_16[11], 1);
			}
			base.StartCoroutine(this.eye(22));
			base.StartCoroutine(this.eye(23));
			base.StartCoroutine(this.eye(46));
			base.StartCoroutine(this.eye(47));
			yield return new WaitForSeconds(0.5f);
			if (road_2 == 1)
			{
				this.Area(2);
			}
			else
			{
				this.Area(1);
			}
			base.StartCoroutine(this.eye(38));
			base.StartCoroutine(this.eye(39));
			base.StartCoroutine(this.eye(31));
			base.StartCoroutine(this.eye(30));
			yield return new WaitForSeconds(4f);
			if (road_2 == 1)
			{
				this.BigBall(this.locations_16[5], 0);
			}
			else
			{
				this.BigBall(this.locations_16[9], 0);
			}
			yield return new WaitForSeconds(3f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(2f);
			if (road_2 == 1)
			{
				this.BallLine_Y(this.locations_16[6]);
			}
			else
			{
				this.BallLine_Y(this.locations_16[10]);
			}
			yield return new WaitForSeconds(1f);
			this._bigballs[0].transform.up = Vector3.down;
			this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
			this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
			yield return new WaitForSeconds(2f);
			this.Beam_2();
			yield return new WaitForSeconds(2f);
			UnityEngine.Object.Destroy(this._bigballs[0]);
			UnityEngine.Object.Destroy(this._bigballs[1]);
			if (road_2 == 1)
			{
				this.Area_x(2);
				this.Area_y(1);
			}
			else
			{
				this.Area_x(2);
				this.Area_y(2);
			}
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				this.MasterSpark_3();
			}
			else
			{
				this.MasterSpark_2();
			}
			yield return new WaitForSeconds(2f);
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.Reject(enemy.ClockLotation.mid));
			yield return new WaitForSeconds(4f);
			this.clock.SetClocks(1, 3f, "Funnel");
			yield return new WaitForSeconds(2f);
			this.clock.SetClocks(2, 3f, "Spark");
			base.StartCoroutine(this.masterSparks(1));
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				base.StartCoroutine(this.eye_part10());
			}
			else
			{
				base.StartCoroutine(this.eye_part11());
			}
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				this.Area(0);
			}
			else
			{
				this.Area(3);
			}
			yield return new WaitForSeconds(6f);
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				this.Area(2);
			}
			else
			{
				this.Area(1);
			}
			yield return new WaitForSeconds(3f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(5f);
			if (road_2 == 1)
			{
				this.Area(1);
			}
			else
			{
				this.Area(2);
			}
			yield return new WaitForSeconds(2f);
			// The second ball is requested 4.5 s after the first, so the first spawns at 5 s and
			// the second at 9.5 s. The line at point 2 or 14 follows at 9.5 s, and homing starts
			// at 10.5 s, once both exist.
			if (road_2 == 1)
			{
				this.BigBall(this.locations_16[1], 0);
			}
			else
			{
				this.BigBall(this.locations_16[13], 0);
			}
			this.MasterSpark_2();
			yield return new WaitForSeconds(3.5f);
			this.Eyes_All();
			yield return new WaitForSeconds(1f);
			if (road_2 == 1)
			{
				this.BigBall(this.locations_16[3], 1);
			}
			else
			{
				this.BigBall(this.locations_16[15], 1);
			}
			yield return new WaitForSeconds(0.5f);
			if (road_2 == 1)
			{
				this.Area(3);
			}
			else
			{
				this.Area(0);
			}
			yield return new WaitForSeconds(2f);
			this.Plus_Eyes();
			yield return new WaitForSeconds(2f);
			this.Beam_2();
			yield return new WaitForSeconds(0.5f);
			if (road_2 == 1)
			{
				this.BallLine_Y(this.locations_16[2]);
			}
			else
			{
				this.BallLine_Y(this.locations_16[14]);
			}
			yield return new WaitForSeconds(1f);
			// As in the other vertical pattern, only ball 0 is turned to face down before both
			// homing scripts are enabled.
			this._bigballs[0].transform.up = Vector3.down;
			this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
			this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
			yield return new WaitForSeconds(4f);
			UnityEngine.Object.Destroy(this._bigballs[0]);
			UnityEngine.Object.Destroy(this._bigballs[1]);
			if (road_2 == 1)
			{
				this.Area_x(2);
				// Here Area_y uses 0 or 3 instead of the 1 or 2 used after the earlier ball pairs.
				this.Area_y(0);
			}
			else
			{
				this.Area_x(2);
				this.Area_y(3);
			}
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.Reject(enemy.ClockLotation.left));
			// A sweep from the left and a lock-on missile warned on the right run at the same
			// time.
			base.StartCoroutine(this.beam_looking(enemy.ClockLotation.right));
			yield return new WaitForSeconds(8f);
			this.animator.SetTrigger("smile");
			audio.Play();
			yield return new WaitForSeconds(2f);
			// Flipping road_2 makes the next pass use the mirrored layout, so the two layouts
			// alternate from then on.
			if (road_2 == 0)
			{
				road_2 = 1;
			}
			else
			{
				road_2 = 0;
			}
			if (road == 0)
			{
				road = 1;
			}
			else
			{
				road = 0;
			}
		}
	}

	public void Beam(int i)
	{
		base.StartCoroutine(this.beam(enemy.ClockLotation.mid, i));
	}

	/// <summary>
	/// All six lanes fire at the same moment, alternating direction lane by lane as set up in
	/// beam().
	/// </summary>
	public void Beam_2()
	{
		for (int i = 0; i < 6; i++)
		{
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, i));
		}
	}

	/// <summary>
	/// One lane fires every 4 s, in order 0 to 5, so the last lane starts 20 s after the first.
	/// </summary>
	private IEnumerator Beam_3()
	{
		for (int i = 0; i < 6; i++)
		{
			base.StartCoroutine(this.beam(enemy.ClockLotation.mid, i));
			yield return new WaitForSeconds(4f);
		}
		yield break;
	}

	private IEnumerator beam(enemy.ClockLotation clockLotation, int area)
	{
		// Every beam writes its 3 s warning to the given clock slot. Particle system 0 plays for
		// the first second as a visual tell.
		this.clock.SetClocks((int)clockLotation, 3f, "Divides");
		this.PlayParticleSystem(0);
		int i = area;
		Vector3 vector3_start;
		Vector3 vector3_end;
		// Even areas run from a low index (2, 4, 6) to one 56 higher (58, 60, 62). Odd areas run
		// the other way (59 to 3, 61 to 5, 63 to 7), so adjacent lanes sweep in opposite
		// directions. An area outside 0 to 5 uses the zero vector for both ends.
		switch (i)
		{
		case 0:
			vector3_start = this.locations[2];
			vector3_end = this.locations[58];
			break;
		case 1:
			vector3_start = this.locations[59];
			vector3_end = this.locations[3];
			break;
		case 2:
			vector3_start = this.locations[4];
			vector3_end = this.locations[60];
			break;
		case 3:
			vector3_start = this.locations[61];
			vector3_end = this.locations[5];
			break;
		case 4:
			vector3_start = this.locations[6];
			vector3_end = this.locations[62];
			break;
		case 5:
			vector3_start = this.locations[63];
			vector3_end = this.locations[7];
			break;
		default:
			vector3_start = Vector3.zero;
			vector3_end = Vector3.zero;
			break;
		}
		// The warning at the start point lasts 3 s. The beam object is created 2.9 s in, and it
		// starts moving at 3.9 s.
		this.CreatAttackArea(0, vector3_start, 3f);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(0);
		yield return new WaitForSeconds(1.9f);
		LineControle game = UnityEngine.Object.Instantiate<GameObject>(this.attackEffect[0], vector3_start, base.transform.rotation).GetComponent<LineControle>();
		// StartDraw gets this boss's transform and 5 s.
		game.StartDraw(base.transform, 5f);
		yield return new WaitForSeconds(1f);
		// DOLocalMove tweens local position. The object was instantiated without a parent, so
		// local and world position are the same and the beam slides to vector3_end over 4 s.
		game.transform.DOLocalMove(vector3_end, 4f, false);
		yield break;
	}

	public void Beam_Locking()
	{
		base.StartCoroutine(this.beam_looking(enemy.ClockLotation.mid));
	}

	/// <summary>
	/// Fires one lock-on missile at the spot where the target stood when the call was made.
	/// </summary>
	private IEnumerator beam_looking(enemy.ClockLotation clockLotation)
	{
		this.clock.SetClocks((int)clockLotation, 3f, "Diviing");
		// The position is captured once, so the warning area and the missile spawn stay at the
		// original spot even if the target moves during the 2.9 s wind-up.
		Vector3 position = this.targetGameObject.transform.position;
		this.CreatAttackArea(11, position, 3f);
		this.PlayParticleSystem(1);
		yield return new WaitForSeconds(1f);
		this.StopParticleSystem(1);
		yield return new WaitForSeconds(1.9f);
		LockingMissile game = UnityEngine.Object.Instantiate<GameObject>(this.attackAttack[0], position, base.transform.rotation).GetComponent<LockingMissile>();
		// The missile receives the live target object, not the captured position, so it can keep
		// following after it is enabled.
		game._targetObj = this.targetGameObject;
		game.GetComponent<LineControle>().StartDraw(base.transform, 5f);
		yield return new WaitForSeconds(1f);
		// At 3.9 s the missile is aimed along the vector from itself to the target's current
		// position. Only then is the LockingMissile behaviour enabled.
		game.transform.up = this.targetGameObject.transform.position - game.transform.position;
		game.enabled = true;
		yield break;
	}

	private void ResetLocation_Plus()
	{
		// The 16 points come in four groups of four, each stepping by 16: 3–51, 11–59, 5–53 and
		// 13–61. location_plus keeps this fixed order for Plus.
		this.location_plus = new int[]
		{
			3, 19, 35, 51, 11, 27, 43, 59, 5, 21,
			37, 53, 13, 29, 45, 61
		};
		this.locations_plus_rand = new int[]
		{
			3, 19, 35, 51, 11, 27, 43, 59, 5, 21,
			37, 53, 13, 29, 45, 61
		};
		// Only the copy is passed to CaraMove.RandOrder, and it is done only here in Awake, so
		// every RandPlus call in this fight uses the same resulting order.
		CaraMove.RandOrder(this.locations_plus_rand);
	}

	public void RandPlus(int amouts)
	{
		// amouts must not exceed 16, the length of the shuffled table. The blasts go off 1.5 s
		// apart.
		base.StartCoroutine(this.plusBalls(amouts));
	}

	public void Plus(int number)
	{
		// number 0 gives 4 blasts, 1 gives 8, 2 gives 12 and 3 gives all 16, all started at once.
		// Values above 3 would index past the 16-entry table.
		for (int i = 0; i < 4 + number * 4; i++)
		{
			base.StartCoroutine(this.plusBalls(this.locations[this.location_plus[i]]));
		}
	}

	private void Plus_Eyes()
	{
		// Pruning first drops eyes that have been destroyed, so the empty check counts only live
		// ones.
		this.ResetEyesList();
		Debug.Log(this.eyeslist.Count);
		// With no live eyes, a single blast lands at the target's current position instead.
		if (this.eyeslist.Count == 0)
		{
			base.StartCoroutine(this.plusBalls(this.targetGameObject.transform.position));
			return;
		}
		foreach (eyes eyes in this.eyeslist)
		{
			Debug.Log(eyes);
			try
			{
				// Each live eye gets a blast centred on its position at this moment. The try/catch
				// stops one failing eye from aborting the rest of the loop.
				base.StartCoroutine(this.plusBalls(eyes.transform.position));
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Goes through the shuffled table in order, one blast every 1.5 s, so amouts 4 takes 4.5 s to
	/// start the last one.
	/// </summary>
	private IEnumerator plusBalls(int amouts)
	{
		for (int i = 0; i < amouts; i++)
		{
			base.StartCoroutine(this.plusBalls(this.locations[this.locations_plus_rand[i]]));
			yield return new WaitForSeconds(1.5f);
		}
		yield break;
	}

	/// <summary>
	/// A single blast: warning area 1 at 0 s, effect 1 at 2.2 s, and the attackAttack[1] object at
	/// 3 s, all at the same fixed position.
	/// </summary>
	private IEnumerator plusBalls(Vector3 position)
	{
		this.CreatAttackArea(1, position, 3f);
		yield return new WaitForSeconds(2.2f);
		this.CreatAttackEffect(1, position, 3f);
		yield return new WaitForSeconds(0.8f);
		UnityEngine.Object.Instantiate<GameObject>(this.attackAttack[1], position, base.transform.rotation);
		yield break;
	}

	/// <summary>
	/// Tells every live eye to fire at once, after removing destroyed entries. The try/catch keeps
	/// one failing eye from stopping the others.
	/// </summary>
	public void Eyes_All()
	{
		this.ResetEyesList();
		foreach (eyes eyes in this.eyeslist)
		{
			try
			{
				eyes.Beam();
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// An eye's life here: it is spawned and registered, moves to its grid point after 2 s over 0.5
	/// s, and fires its own beam 4.5 s after the spawn. It stays in eyeslist for group volleys
	/// until it is destroyed.
	/// </summary>
	private IEnumerator eye(int number)
	{
		// No position is passed, so the eye starts wherever the attackEffect[2] prefab places it.
		eyes _eyes = UnityEngine.Object.Instantiate<GameObject>(this.attackEffect[2]).GetComponent<eyes>();
		this.eyeslist.Add(_eyes);
		_eyes.targetGameObject = this.targetGameObject;
		_eyes.AutoTurnAround(this.locations[number]);
		yield return new WaitForSeconds(2f);
		// The try blocks let the coroutine finish even if the eye is gone before its move or its
		// shot.
		try
		{
			_eyes.transform.DOLocalMove(this.locations[number], 0.5f, false);
		}
		catch
		{
		}
		yield return new WaitForSeconds(2.5f);
		try
		{
			_eyes.Beam();
		}
		catch
		{
		}
		yield break;
	}

	public void Eyes_Part0(int i)
	{
		// Only 0, 1 and 2 start anything; any other value does nothing.
		switch (i)
		{
		case 0:
			base.StartCoroutine(this.eye_part0());
			break;
		case 1:
			base.StartCoroutine(this.eye_part1());
			break;
		case 2:
			base.StartCoroutine(this.eye_part2());
			break;
		}
	}

	private IEnumerator eye_part0()
	{
		// Eight eyes, one every 0.35 s, so the last one is placed 2.45 s after the first.
		base.StartCoroutine(this.eye(5));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(61));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(14));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(54));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(23));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(47));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(31));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(39));
		yield break;
	}

	private IEnumerator eye_part1()
	{
		// Four pairs 0.5 s apart. eye_part2 and eye_part3 follow the same shape, with each index
		// shifted one down or one up.
		base.StartCoroutine(this.eye(4));
		base.StartCoroutine(this.eye(60));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(13));
		base.StartCoroutine(this.eye(53));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(22));
		base.StartCoroutine(this.eye(46));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(30));
		base.StartCoroutine(this.eye(38));
		yield break;
	}

	private IEnumerator eye_part2()
	{
		base.StartCoroutine(this.eye(3));
		base.StartCoroutine(this.eye(59));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(12));
		base.StartCoroutine(this.eye(52));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(21));
		base.StartCoroutine(this.eye(45));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(29));
		base.StartCoroutine(this.eye(37));
		yield break;
	}

	private IEnumerator eye_part3()
	{
		base.StartCoroutine(this.eye(5));
		base.StartCoroutine(this.eye(61));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(14));
		base.StartCoroutine(this.eye(54));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(23));
		base.StartCoroutine(this.eye(47));
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(this.eye(31));
		base.StartCoroutine(this.eye(39));
		yield break;
	}

	private IEnumerator eye_part4()
	{
		// The same eight points as eye_part1, but placed one at a time every 0.35 s instead of in
		// pairs.
		base.StartCoroutine(this.eye(4));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(60));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(13));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(53));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(22));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(46));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(30));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(38));
		yield break;
	}

	private IEnumerator eye_part5()
	{
		base.StartCoroutine(this.eye(3));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(59));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(12));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(52));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(21));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(45));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(29));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(37));
		yield break;
	}

	private IEnumerator eye_part6()
	{
		// Six consecutive points, 2 to 7, one every 0.35 s. eye_part7 does the same for 58 to 63.
		base.StartCoroutine(this.eye(2));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(3));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(4));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(5));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(6));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(7));
		yield break;
	}

	private IEnumerator eye_part7()
	{
		base.StartCoroutine(this.eye(58));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(59));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(60));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(61));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(62));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(63));
		yield break;
	}

	private IEnumerator eye_part8()
	{
		// Points 3 to 59 in steps of 8, one every 0.35 s. eye_part9 uses the same eight points in
		// a different order.
		base.StartCoroutine(this.eye(3));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(11));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(19));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(27));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(35));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(43));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(51));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(59));
		yield break;
	}

	private IEnumerator eye_part9()
	{
		base.StartCoroutine(this.eye(59));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(51));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(35));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(27));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(43));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(19));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(11));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(3));
		yield break;
	}

	private IEnumerator eye_part10()
	{
		// Six steps of two eyes 0.35 s apart, covering 42 to 47 and 50 to 55. eye_part11 does the
		// same for 10 to 15 and 18 to 23.
		base.StartCoroutine(this.eye(42));
		base.StartCoroutine(this.eye(50));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(43));
		base.StartCoroutine(this.eye(51));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(44));
		base.StartCoroutine(this.eye(52));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(45));
		base.StartCoroutine(this.eye(53));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(54));
		base.StartCoroutine(this.eye(46));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(47));
		base.StartCoroutine(this.eye(55));
		yield break;
	}

	private IEnumerator eye_part11()
	{
		base.StartCoroutine(this.eye(18));
		base.StartCoroutine(this.eye(10));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(19));
		base.StartCoroutine(this.eye(11));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(20));
		base.StartCoroutine(this.eye(12));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(21));
		base.StartCoroutine(this.eye(13));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(14));
		base.StartCoroutine(this.eye(22));
		yield return new WaitForSeconds(0.35f);
		base.StartCoroutine(this.eye(23));
		base.StartCoroutine(this.eye(15));
		yield break;
	}

	private void ResetEyesList()
	{
		// The loop walks backwards so that RemoveAt shifts only entries that have already been
		// checked. A forward loop would skip the element that follows each removal.
		for (int i = this.eyeslist.Count - 1; i >= 0; i--)
		{
			Debug.Log(this.eyeslist[i]);
			// Unity's overloaded == reports a destroyed eye as null, which is how spent eyes leave
			// the list.
			if (this.eyeslist[i] == null)
			{
				this.eyeslist.RemoveAt(i);
			}
		}
	}

	public void MasterSpark_0()
	{
		// All four MasterSpark entry points warn on clock slot 0 for 3 s. 0 and 1 cast one spark
		// each; 2 and 3 cast both in opposite orders.
		this.clock.SetClocks(0, 3f, "Spark");
		base.StartCoroutine(this.masterSpark(0));
	}

	public void MasterSpark_1()
	{
		this.clock.SetClocks(0, 3f, "Spark");
		base.StartCoroutine(this.masterSpark(1));
	}

	public void MasterSpark_2()
	{
		this.clock.SetClocks(0, 3f, "Spark");
		base.StartCoroutine(this.masterSparks(0));
	}

	public void MasterSpark_3()
	{
		this.clock.SetClocks(0, 3f, "Spark");
		base.StartCoroutine(this.masterSparks(1));
	}

	private IEnumerator masterSparks(int i)
	{
		// Particle system 0 plays for the first second. The second spark starts 1.5 s after the
		// first, so the two overlap.
		this.PlayParticleSystem(0);
		if (i == 0)
		{
			base.StartCoroutine(this.masterSpark(0));
			yield return new WaitForSeconds(1f);
			this.StopParticleSystem(0);
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.masterSpark(1));
		}
		else
		{
			base.StartCoroutine(this.masterSpark(1));
			yield return new WaitForSeconds(1f);
			this.StopParticleSystem(0);
			yield return new WaitForSeconds(0.5f);
			base.StartCoroutine(this.masterSpark(0));
		}
		yield break;
	}

	private IEnumerator masterSpark(int i)
	{
		// Any value other than 0 takes the second branch: area 3 with effect 4 instead of area 2
		// with effect 3. The effect comes 3 s after its warning.
		if (i == 0)
		{
			this.CreatAttackArea(2, 3f);
			yield return new WaitForSeconds(3f);
			this.CreatAttackEffect(3, 3f);
		}
		else
		{
			this.CreatAttackArea(3, 3f);
			yield return new WaitForSeconds(3f);
			this.CreatAttackEffect(4, 3f);
		}
		yield break;
	}

	public void Aoe()
	{
		base.StartCoroutine(this.aoe(enemy.ClockLotation.mid));
	}

	private IEnumerator aoe(enemy.ClockLotation clockLotation)
	{
		// The warning and area last 5 s, longer than the 3 s used by most attacks.
		this.clock.SetClocks((int)clockLotation, 5f, "Globe");
		this.CreatAttackArea(4, 5f);
		yield return new WaitForSeconds(5f);
		// damage is shared with Reject, which writes GetDamage(3). The field holds whatever the
		// last resolving attack wrote.
		this.damage = this.GetDamage(8);
		this.CreatAttackEffect(5, 3f);
		// Four hits of attackAttack[2] at 0, 0.5, 1.0 and 1.5 s after the effect, each created
		// with 0.15 s.
		this.CreatAttackAttack(2, 0.15f);
		yield return new WaitForSeconds(0.5f);
		this.CreatAttackAttack(2, 0.15f);
		yield return new WaitForSeconds(0.5f);
		this.CreatAttackAttack(2, 0.15f);
		yield return new WaitForSeconds(0.5f);
		this.CreatAttackAttack(2, 0.15f);
		yield break;
	}

	public void Reject()
	{
		base.StartCoroutine(this.Reject(enemy.ClockLotation.mid));
	}

	private IEnumerator Reject(enemy.ClockLotation clockLotation)
	{
		// This sweep has a shorter 2.5 s warning. When it resolves it sets damage to GetDamage(3)
		// before creating its attack and effect.
		this.clock.SetClocks((int)clockLotation, 2.5f, "Reject");
		this.CreatAttackArea(5, 2.5f);
		yield return new WaitForSeconds(2.5f);
		this.damage = this.GetDamage(3);
		this.PlayWeapons(14);
		this.CreatAttackAttack(3, 0.15f);
		this.CreatAttackEffect(6, 2f);
		yield break;
	}

	public void Area(int i)
	{
		base.StartCoroutine(this.area(i));
	}

	/// <summary>
	/// i picks warning area 6 + i and, 3 s later, effect 7 + i lasting 12 s. The timelines pass 0
	/// to 3, which uses areas 6 to 9 and effects 7 to 10.
	/// </summary>
	private IEnumerator area(int i)
	{
		this.CreatAttackArea(6 + i, 3f);
		yield return new WaitForSeconds(3f);
		this.CreatAttackEffect(7 + i, 12f);
		yield break;
	}

	/// <summary>
	/// The ball is written into _bigballs[array] only after the 5 s warning, so the slot still
	/// holds the previous ball until then. Its lifetime is 5 s plus delay, which lets thunderballs
	/// line both balls up to die at the same moment.
	/// </summary>
	private IEnumerator bigBall(Vector3 position, int array, float delay)
	{
		this.CreatAttackArea(10, position, 5f);
		yield return new WaitForSeconds(5f);
		this._bigballs[array] = UnityEngine.Object.Instantiate<GameObject>(this.attackEffect[11], position, base.transform.rotation);
		UnityEngine.Object.Destroy(this._bigballs[array], 5f + delay);
		yield break;
	}

	/// <summary>
	/// This version gives the ball a fixed 10 s lifetime. The timelines usually destroy it sooner
	/// themselves.
	/// </summary>
	private IEnumerator bigBall(Vector3 position, int array)
	{
		this.CreatAttackArea(10, position, 5f);
		yield return new WaitForSeconds(5f);
		this._bigballs[array] = UnityEngine.Object.Instantiate<GameObject>(this.attackEffect[11], position, base.transform.rotation);
		UnityEngine.Object.Destroy(this._bigballs[array], 10f);
		yield break;
	}

	public void BigBall(Vector3 position, int array)
	{
		base.StartCoroutine(this.bigBall(position, array));
	}

	private void BallLine_X(Vector3 position)
	{
		base.StartCoroutine(this.ballLine(position));
	}

	private void BallLine_Y(Vector3 position)
	{
		base.StartCoroutine(this.ballLine_y(position));
	}

	private IEnumerator ballLine(Vector3 position)
	{
		// The X line uses effect 13 and the Y line uses effect 17, each at the given point. After
		// 5 s both follow with effect 12 at the same point.
		this.CreatAttackEffect(13, position, 5f);
		yield return new WaitForSeconds(5f);
		this.CreatAttackEffect(12, position, 5f);
		yield break;
	}

	private IEnumerator ballLine_y(Vector3 position)
	{
		this.CreatAttackEffect(17, position, 5f);
		yield return new WaitForSeconds(5f);
		this.CreatAttackEffect(12, position, 5f);
		yield break;
	}

	/// <summary>
	/// Writes effect 13 + i at once, with no warning step. Only i = 0 adds effect 18 as well. The
	/// timelines always pass 2, which gives effect 15.
	/// </summary>
	private void Area_x(int i)
	{
		this.CreatAttackEffect(13 + i, 12f);
		if (i == 0)
		{
			this.CreatAttackEffect(18, 12f);
		}
	}

	private void Area_y(int i)
	{
		// This uses the same 7 + i effect that area() fires after its warning, but without the
		// warning.
		this.CreatAttackEffect(7 + i, 12f);
	}

	/// <summary>
	/// Each stop is wrapped separately, so a failure on one field does not skip the rest.
	/// ThunderBalls also writes this.coroutine, so the first stop acts on whichever coroutine was
	/// stored there last.
	/// </summary>
	public void StopCorous()
	{
		try
		{
			base.StopCoroutine(this.coroutine);
		}
		catch
		{
		}
		try
		{
			base.StopCoroutine(this.coroutine_0);
		}
		catch
		{
		}
		try
		{
			base.StopCoroutine(this.coroutine_1);
		}
		catch
		{
		}
	}

	public void ThunderBalls(Vector3 vector_1, Vector3 vector_2, bool X, Vector3 midLine, Vector3 turn_1, Vector3 turn_2, int x, int y, float delay = 0f)
	{
		this.coroutine = base.StartCoroutine(this.thunderballs(vector_1, vector_2, X, midLine, turn_1, turn_2, x, y, delay));
	}

	/// <summary>
	/// Schedule, with delay 2 as an example: ball 0 is requested at 0 s and spawns at 5 s. Ball 1
	/// is requested at 2 s and spawns at 7 s. The line is drawn at 7 s and homing starts at 8 s.
	/// Both balls die at 12 s: ball 0 after its 5 + 2 = 7 s lifetime, ball 1 after 5 s. The X and Y
	/// area effects fire at 12 s.
	/// </summary>
	private IEnumerator thunderballs(Vector3 vector_1, Vector3 vector_2, bool X, Vector3 midLine, Vector3 turn_1, Vector3 turn_2, int x, int y, float delay = 0f)
	{
		this.coroutine_0 = base.StartCoroutine(this.bigBall(vector_1, 0, delay));
		yield return new WaitForSeconds(delay);
		this.coroutine_1 = base.StartCoroutine(this.bigBall(vector_2, 1, 0f));
		yield return new WaitForSeconds(5f);
		if (X)
		{
			this.BallLine_X(midLine);
		}
		else
		{
			this.BallLine_Y(midLine);
		}
		yield return new WaitForSeconds(1f);
		// turn_1 and turn_2 set each ball's up vector, and so its facing, before homing starts.
		this._bigballs[0].transform.up = turn_1;
		this._bigballs[1].transform.up = turn_2;
		this._bigballs[0].GetComponent<HomingMissile>().enabled = true;
		this._bigballs[1].GetComponent<HomingMissile>().enabled = true;
		yield return new WaitForSeconds(4f);
		this.Area_x(x);
		this.Area_y(y);
		yield break;
	}

	private LineRenderer lineRenderer;

	/// <summary>
	/// The larger point grid from "Back_24". Beams, eyes and plus blasts index it by number.
	/// </summary>
	private Vector3[] locations;

	/// <summary>
	/// The 16-point grid from "Back_16", used for ball positions and ball-line points.
	/// </summary>
	private Vector3[] locations_16;

	/// <summary>
	/// The fixed-order blast indices into locations, read by Plus.
	/// </summary>
	private int[] location_plus;

	/// <summary>
	/// The same indices shuffled once in Awake, read in order by plusBalls(int).
	/// </summary>
	private int[] locations_plus_rand;

	private List<eyes> eyeslist;

	/// <summary>
	/// The balls that the last bigBall calls spawned. The timelines read slots 0 and 1 to aim them
	/// and enable homing, so each slot must have spawned before that step runs.
	/// </summary>
	private GameObject[] _bigballs;
}
