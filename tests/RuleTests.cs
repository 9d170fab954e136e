/*
 * These tests build game objects through the Level helpers (Hero, Obj, Skeleton, Lair) and advance
 * time with Engine.Step or Engine.Run. They fire collision and trigger messages with Hit or Enter,
 * then read results from transforms, Animator parameters, PlayerPrefs and the static GlobalVars.
 * Each test steps one Frame after building and before sending any message. GlobalVars is static,
 * so tests that depend on flags such as GBDead, CrushDown, dragon or LevelNo set them explicitly
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules and branches that play rests on, related cases together.
/// </summary>
public class RuleTests : Level {

	[Fact]
	public void The_first_button_held_wins_and_a_dead_hero_stays_put () {
		GameObject hero = Hero ();
		movement legs = hero.AddComponent<movement> ();
		Engine.Step (Frame);
		// Right is pressed before left. The asserts that follow expect rightward motion and a
		// scale of 1, so the button held first keeps control.
		legs.pressrightbutton ();
		legs.pressLeftbutton ();
		Engine.Run (0.1f);
		Assert.True (hero.transform.position.x > 0);
		Assert.Equal (1f, hero.transform.localScale.x);
		// Once GBDead is set, another 0.1 s of running must leave x exactly where it was.
		GlobalVars.GBDead = true;
		float x = hero.transform.position.x;
		Engine.Run (0.1f);
		Assert.Equal (x, hero.transform.position.x);
	}

	[Fact]
	public void MoveRight_latches_MoveLeft_steps_each_call_and_FaceLeft_turns_on_waking () {
		GameObject hero = Hero ();
		MoveRight right = hero.AddComponent<MoveRight> ();
		right.Speed = 2f;
		MoveLeft left = hero.AddComponent<MoveLeft> ();
		left.Speed = 2f;
		GameObject sign = Obj ("sign");
		// A starting scale of 2 is expected to come out as -1 rather than -2, so FaceLeft sets the
		// facing instead of negating it.
		sign.transform.localScale = new Vector3 (2, 1, 1);
		sign.AddComponent<FaceLeft> ();
		Engine.Step (Frame);
		Assert.Equal (-1f, sign.transform.localScale.x);
		right.pressbutton ();
		// Speed 2 latched for 0.5 s gives 2 × 0.5 = 1 unit, the x checked next.
		Engine.Run (0.5f);
		Assert.Equal (1f, hero.transform.position.x, 3);
		right.Unpressbutton ();
		Assert.Equal (0f, Anim (hero).GetFloat ("Speed"));
		Engine.Run (0.5f);
		left.moveL ();
		left.moveL ();
		// The expected 0.92 is 0.08 left of the 1 reached under the latch, from two moveL calls
		// after the release.
		Assert.Equal (0.92f, hero.transform.position.x, 3);
		Assert.Equal (-1f, hero.transform.localScale.x);
		Assert.Equal (3f, Anim (hero).GetFloat ("Speed"));
		left.moveIdle ();
		Assert.Equal (0f, Anim (hero).GetFloat ("Speed"));
	}

	[Fact]
	public void Movers_turn_back_past_their_bounds () {
		PlatformHorMove platform = Obj ("platform").AddComponent<PlatformHorMove> ();
		platformVertMove lift = Obj ("lift").AddComponent<platformVertMove> ();
		SkeletonWalk walk = Obj ("skeleton").AddComponent<SkeletonWalk> ();
		crusherMovement crush = Obj ("crusher").AddComponent<crusherMovement> ();
		SpinningBladeRotate spin = Obj ("blade").AddComponent<SpinningBladeRotate> ();
		// All four movers share bounds of -1 and 1 and a speed of 2. This is x for the platform
		// and skeleton and y for the lift and crusher.
		platform.leftX = walk.leftX = lift.bottomY = crush.bottomY = -1;
		platform.rightX = walk.rightX = lift.topY = crush.topY = 1;
		platform.Speed = walk.Speed = lift.Speed = crush.Speed = 2;
		// Starting both extremes at 0 lets them record the farthest point reached on each side
		// over the 100 frames.
		float low = 0, high = 0;
		for (int i = 0; i < 100; i++) {
			Engine.Step (Frame);
			foreach (float at in new [] { platform.transform.position.x, walk.transform.position.x, lift.transform.position.y, crush.transform.position.y }) {
				// The 0.08 of slack beyond each bound allows a mover to cross it before turning
				// back.
				Assert.InRange (at, -1.08f, 1.08f);
				low = System.Math.Min (low, at);
				high = System.Math.Max (high, at);
			}
			Assert.Equal (walk.dirX, walk.transform.localScale.x);
			// CrushDown must be true exactly while the crusher's dirY is negative, checked every
			// frame.
			Assert.Equal (crush.dirY < 0, GlobalVars.CrushDown);
		}
		// Both extremes must pass the bounds, so the movers reverse only after crossing a bound,
		// not on reaching it.
		Assert.True (low < -1 && high > 1);
		Assert.Equal (720f, spin.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void Skeletons_and_breath_kill_the_hero_and_nothing_kills_him_twice () {
		GameObject hero = Hero ();
		hero.AddComponent<killedBySkeleton> ();
		hero.AddComponent<toast> ();
		hero.AddComponent<stepOnSpikes> ();
		GameObject breath = Obj ("breath", "dragon breath");
		breath.AddComponent<BoxCollider2D> ();
		Engine.Step (Frame);
		Hit (hero, Obj ("skeleton", "skeleton"));
		// A skeleton hit zeroes health at once, but GBDead is only expected after the next frame.
		Assert.Equal (0, Health (hero));
		Engine.Step (Frame);
		Assert.True (GlobalVars.GBDead);
		GlobalVars.GBDead = false;
		Anim (hero).SetInteger ("health", 5);
		Enter (hero, breath);
		Assert.Equal (0, Health (hero));
		// Breath also zeroes health at once, yet GBDead stays false after one frame and turns true
		// within 0.1 s.
		Engine.Step (Frame);
		Assert.False (GlobalVars.GBDead);
		Engine.Run (0.1f);
		Assert.True (GlobalVars.GBDead);
		Anim (hero).SetInteger ("health", 5);
		// GBDead is still true here, so neither breath nor a spike may lower the restored health
		// of 5.
		Enter (hero, breath);
		Hit (hero, Obj ("spike", "spike"));
		Assert.Equal (5, Health (hero));
	}

	[Fact]
	public void Each_hazard_hurts_a_living_hero_and_its_blade_crusher_or_fireball_stops () {
		GameObject hero = Hero ();
		GameObject blade = Obj ("blade", "blade");
		SpinningBladeRotate spin = blade.AddComponent<SpinningBladeRotate> ();
		blade.AddComponent<kill_goldbeard> ();
		crusherMovement crush = Obj ("crusher").AddComponent<crusherMovement> ();
		GameObject plate = Obj ("plate", "crusher");
		plate.transform.parent = crush.transform;
		plate.AddComponent<kill_goldbeard> ();
		GameObject breath = Obj ("breath", "dragon breath");
		breath.AddComponent<kill_goldbeard> ();
		GameObject prefab = Engine.Prefab ("skull_fireball");
		prefab.tag = "spike";
		prefab.AddComponent<kill_goldbeard> ();
		// The hazard under test is an instance of the prefab, so the asserts check that the
		// instance, not the prefab, is deactivated.
		GameObject fireball = Object.Instantiate (prefab);
		Engine.Step (Frame);
		// Entering the blade's trigger kills the hero while the blade keeps spinning. Only the
		// collision in the loop stops it.
		Enter (blade, hero);
		Assert.Equal (0, Health (hero));
		Assert.True (spin.enabled);
		foreach (GameObject hazard in new [] { blade, plate, breath, fireball }) {
			Anim (hero).SetInteger ("health", 5);
			Hit (hazard, hero);
			// From health 5, breath is expected to leave -1 while the other hazards leave 0.
			Assert.Equal (hazard == breath ? -1 : 0, Health (hero));
		}
		Assert.False (spin.enabled || crush.enabled || fireball.activeSelf);
		// The fireball left health at 0, and breath must not lower a dead hero's health further.
		Hit (breath, hero);
		Assert.Equal (0, Health (hero));
	}

	[Fact]
	public void A_blade_stops_on_a_living_hero_and_a_crusher_only_while_it_comes_down () {
		GameObject hero = Hero ();
		hero.AddComponent<hit_by_blade> ();
		hero.AddComponent<crushed> ();
		GameObject blade = Obj ("blade", "blade");
		SpinningBladeRotate spin = blade.AddComponent<SpinningBladeRotate> ();
		crusherMovement crush = Obj ("crusher", y: 5f).AddComponent<crusherMovement> ();
		crush.topY = 5;
		GameObject plate = Obj ("plate", "crusher", y: 4f);
		plate.transform.parent = crush.transform;
		Engine.Step (Frame);
		// With health 0, neither the blade nor the plate may stop its mover.
		Anim (hero).SetInteger ("health", 0);
		Hit (hero, blade);
		Hit (hero, plate);
		Assert.True (spin.enabled && crush.enabled);
		Anim (hero).SetInteger ("health", 5);
		// A living hero stops the crusher only while CrushDown is true.
		GlobalVars.CrushDown = false;
		Hit (hero, plate);
		Assert.True (crush.enabled);
		GlobalVars.CrushDown = true;
		Hit (hero, plate);
		Hit (hero, blade);
		Assert.False (crush.enabled || spin.enabled);
	}

	[Fact]
	public void A_dead_hero_breaks_no_skeleton () {
		GameObject hero = Hero ();
		kill_skeleton kill = Skeleton ();
		Engine.Step (Frame);
		Anim (hero).SetInteger ("health", 0);
		Hit (kill.skeleton_head, hero);
		Assert.True (kill.skeletons_body.activeSelf && kill.gameObject.GetComponent<SkeletonWalk> ().enabled);
		// The dead hero must get no vertical velocity from the head hit.
		Assert.Equal (0f, hero.GetComponent<Rigidbody2D> ().velocity.y);
	}

	[Fact]
	public void Every_dragon_comes_at_one_of_the_four_doors_facing_its_way () {
		Vector3[] doors = { new Vector3 (-8, -29.3f, 1), new Vector3 (-21.1f, -16.5f, -1), new Vector3 (-8, -5, 1), new Vector3 (-21.1f, 6.7f, -1) };
		// Fifty fresh lairs give the dragon's door choice many tries. GlobalVars.dragon is cleared
		// each time because Engine.Reset is not relied on to clear it.
		for (int i = 0; i < 50; i++) {
			Engine.Reset ();
			GlobalVars.dragon = false;
			Lair ();
			Engine.Step (Frame);
			GameObject dragon = GameObject.Find ("dragon(Clone)");
			// Each door is checked as its x, its y and the facing sign held in scale x, packed
			// into one Vector3 to match the table.
			Assert.Contains (new Vector3 (dragon.transform.position.x, dragon.transform.position.y, dragon.transform.localScale.x), doors);
		}
	}

	[Fact]
	public void A_level_loaded_again_mid_attack_gets_a_dragon_again () {
		Lair ();
		Engine.Run (1f);
		// GlobalVars.dragon is not cleared before the reload, so the new lair must still spawn a
		// dragon.
		SceneManager.LoadScene ("Level 1");
		Lair ();
		Engine.Step (Frame);
		Assert.NotNull (GameObject.Find ("dragon(Clone)"));
	}

	[Fact]
	public void Doors_open_at_start_by_default_or_by_both_switches_and_a_closed_door_takes_nobody () {
		GameObject door = Obj ("door");
		door.AddComponent<Animator> ();
		door.AddComponent<AudioSource> ();
		door.AddComponent<openDoor> ();
		GameObject exit = Obj ("exit", "exit");
		exit.AddComponent<Animator> ();
		exit.AddComponent<openExit> ();
		GameObject door1 = Obj ("door 1 in", "Door L40");
		door1.AddComponent<Animator> ();
		GameObject door2 = Obj ("door 1 out", "Door L40", 5f);
		door2.AddComponent<Animator> ();
		pressButtonL40 button = Obj ("button L40").AddComponent<pressButtonL40> ();
		button.gameObject.AddComponent<Animator> ();
		button.door1 = door1;
		button.door2 = door2;
		button.blocks = Obj ("block", "block");
		GameObject hero = Hero ();
		hero.AddComponent<TransportGB> ();
		Obj ("head").AddComponent<CircleCollider2D> ();
		Engine.Step (Frame);
		Assert.True (Anim (door).GetBool ("opened") && GlobalVars.DoorOpen);
		Assert.True (Anim (exit).GetBool ("opened"));
		Hit (hero, door1);
		// The hero stays visible after touching the closed door, which counts as not being
		// transported.
		Assert.True (hero.GetComponent<Renderer> ().enabled);
		// A stone tagged "block" that is not button.blocks must not open the doors.
		Hit (button.gameObject, Obj ("stone", "block"));
		Assert.False (Anim (door1).GetBool ("opened"));
		Hit (button.gameObject, button.blocks);
		Assert.True (Anim (door1).GetBool ("opened") && Anim (door2).GetBool ("opened"));
	}

	[Fact]
	public void Hands_track_a_block_in_reach_and_a_block_leaving_the_ground_is_nudged_down () {
		Hero ();
		hands_hit_block hands = Obj ("hands").AddComponent<hands_hit_block> ();
		GameObject block = Obj ("block", "block", y: 2f);
		block.AddComponent<BoxCollider2D> ();
		pushDown push = block.AddComponent<pushDown> ();
		GameObject ground = Obj ("ground", "ground");
		Engine.Step (Frame);
		Enter (hands.gameObject, block);
		Assert.True (hands.pushing_block);
		Enter (hands.gameObject, block, "OnTriggerExit2D");
		Assert.False (hands.pushing_block);
		Hit (block, ground);
		// Touching the ground leaves the block at 2. Leaving it is expected to lower the block by
		// 0.1, to 1.9.
		Assert.Equal (2f, block.transform.position.y);
		Hit (block, ground, "OnCollisionExit2D");
		Assert.Equal (1.9f, block.transform.position.y, 4);
	}

	[Fact]
	public void A_closed_exit_ends_nothing_and_a_replay_keeps_the_levels_opened () {
		// Level 3 is replayed while six levels are already open, both in GlobalVars and in the
		// "levelsDone" pref.
		GlobalVars.LevelNo = 3;
		GlobalVars.numberOfLevelsOpened = 6;
		PlayerPrefs.SetInt ("levelsDone", 6);
		GameObject hero = Hero ();
		hero.AddComponent<collect_treasure> ();
		hero.AddComponent<exitLevel> ();
		GameObject exit = Obj ("exit", "exit");
		exit.AddComponent<Animator> ();
		Engine.Step (Frame);
		Hit (hero, exit);
		// The exit's "opened" flag is still false, so touching it must load no scene and must not
		// mark level 3 complete.
		Assert.Null (Engine.loadedScene);
		Assert.False (GlobalVars.levelComplete[3]);
		Anim (exit).SetBool ("opened", true);
		Hit (hero, exit);
		Assert.True (GlobalVars.levelComplete[3]);
		// Completing an earlier level must keep the open count at 6. The "NumLevelsOpen" pref must
		// read 0 and "levelsDone" must stay 6.
		Assert.Equal (6, GlobalVars.numberOfLevelsOpened);
		Assert.Equal (0, PlayerPrefs.GetInt ("NumLevelsOpen"));
		Assert.Equal (6, PlayerPrefs.GetInt ("levelsDone"));
		Assert.Equal ("score_screen", Engine.loadedScene);
	}
}
