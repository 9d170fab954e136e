using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test for each thing the hero meets in play, through the scripts as a level joins them.
/// </summary>
public class PlayTests : Level {

	[Fact]
	public void Buttons_run_the_hero_right_and_left () {
		GameObject hero = Hero ();
		movement legs = hero.AddComponent<movement> ();
		legs.Speed = 2f;
		// The first Step wakes the components; direct calls and SendMessage skip that check, so a
		// handler called earlier would run before Start.
		Engine.Step (Frame);
		legs.pressrightbutton ();
		// 25 frames at Speed 2 carry him 2 × 0.5 = 1 unit right.
		Engine.Run (0.5f);
		Assert.Equal (1f, hero.transform.position.x, 3);
		Assert.Equal (3f, Anim (hero).GetFloat ("Speed"));
		legs.UnpressRightbutton ();
		Assert.Equal (0f, Anim (hero).GetFloat ("Speed"));
		legs.pressLeftbutton ();
		// 15 frames back at the same speed give 1 − 0.6 = 0.4, with scale x flipped to −1.
		Engine.Run (0.3f);
		Assert.Equal (0.4f, hero.transform.position.x, 3);
		Assert.Equal (-1f, hero.transform.localScale.x);
	}

	[Fact]
	public void Ground_check_tells_the_animator_grounded_and_vertical_speed () {
		GameObject hero = Hero ();
		GameObject feet = Obj ("groundCheck", y: -1f);
		check_if_on_ground check = hero.AddComponent<check_if_on_ground> ();
		check.groundCheck = feet.transform;
		// The mask 1 << 8 = 256 matches only the ground's layer 8, so the hero and the feet on
		// layer 0 are never found.
		check.whatisIsGround = 1 << 8;
		GameObject ground = Obj ("ground", "ground", y: -1.5f);
		ground.layer = 8;
		// The box spans y −2 to −1, so the feet at y −1 lie on its top edge; raised to y 1 they
		// are 2 units above it.
		ground.AddComponent<BoxCollider2D> ().size = new Vector2 (10, 1);
		// No physics is simulated, so this velocity stays as set for the check to copy into
		// yVelocity.
		hero.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
		Engine.Step (Frame);
		Assert.True (Anim (hero).GetBool ("grounded"));
		Assert.Equal (-2f, Anim (hero).GetFloat ("yVelocity"));
		feet.transform.position = new Vector3 (0, 1, 0);
		Engine.Step (Frame);
		Assert.False (Anim (hero).GetBool ("grounded"));
	}

	[Fact]
	public void Moving_platforms_carry_the_hero_until_he_leaves () {
		GameObject hero = Hero ();
		hero.AddComponent<PlatformRideH> ();
		hero.AddComponent<platformRideV> ();
		PlatformHorMove slide = Obj ("slide").AddComponent<PlatformHorMove> ();
		slide.rightX = 10;
		platformVertMove lift = Obj ("lift").AddComponent<platformVertMove> ();
		lift.bottomY = -10;
		GameObject platformH = Obj ("platform", "platformH", y: -1f);
		// Parenting keeps the platform's world position as an offset, so it then moves with its
		// mover.
		platformH.transform.parent = slide.transform;
		GameObject platformV = Obj ("platform", "platformV", y: -1f);
		platformV.transform.parent = lift.transform;
		Engine.Step (Frame);
		foreach (GameObject platform in new [] { platformH, platformV }) {
			Vector3 start = hero.transform.position;
			Hit (hero, platform);
			Assert.Equal (0f, hero.GetComponent<Rigidbody2D> ().gravityScale);
			Engine.Run (0.5f);
			// For the slide, 0.75 is 25 frames at its Speed 1.5, that is 1.5 × 0.5; the lift is
			// held to the same distance.
			Assert.Equal (0.75f, (hero.transform.position - start).magnitude, 3);
			Hit (hero, platform, "OnCollisionExit2D");
			Assert.Null (hero.transform.parent);
			Assert.Equal (1.5f, hero.GetComponent<Rigidbody2D> ().gravityScale);
			start = hero.transform.position;
			Engine.Run (0.5f);
			// Unparented, and with no physics simulated, he stays exactly where he was left.
			Assert.Equal (start, hero.transform.position);
		}
		Assert.Equal (1.5f, hero.GetComponent<PlatformRideH> ().speed);
	}

	[Fact]
	public void An_opened_door_takes_the_hero_hidden_to_below_its_pair () {
		GameObject hero = Hero ();
		hero.AddComponent<TransportGB> ();
		GameObject head = Obj ("head");
		head.AddComponent<CircleCollider2D> ();
		GameObject doorIn = Obj ("door 2 in", "Door L40");
		doorIn.AddComponent<Animator> ().SetBool ("opened", true);
		// The paired door shares the tag; the hero comes out at (6, 8), 1.2 below it.
		Obj ("door 2 out", "Door L40", 6f, 9.2f);
		Engine.Step (Frame);
		Hit (hero, doorIn);
		Assert.False (hero.GetComponent<Renderer> ().enabled);
		Assert.False (head.GetComponent<CircleCollider2D> ().enabled);
		// Still hidden after 0.9 s and shown again by 1.1 s, so the trip ends between the two.
		Engine.Run (0.9f);
		Assert.False (hero.GetComponent<Renderer> ().enabled);
		Engine.Run (0.2f);
		Assert.Equal (new Vector3 (6f, 8f, 0), hero.transform.position);
		Assert.True (hero.GetComponent<Renderer> ().enabled);
		Assert.True (hero.GetComponent<CircleCollider2D> ().enabled && head.GetComponent<CircleCollider2D> ().enabled);
		Assert.Equal (1.5f, hero.GetComponent<Rigidbody2D> ().gravityScale);
	}

	[Fact]
	public void Beer_and_treasure_score_once_each () {
		GameObject hero = Hero ();
		collect_treasure purse = hero.AddComponent<collect_treasure> ();
		GameObject beer = Obj ("beer", "beer");
		beer.AddComponent<CircleCollider2D> ();
		GameObject treasure = Obj ("treasure", "treasure");
		treasure.AddComponent<CircleCollider2D> ();
		Engine.Step (Frame);
		Enter (hero, beer);
		Enter (hero, treasure);
		// Destroy takes effect at the end of a Step, so this frame is needed before both pickups
		// read false.
		Engine.Step (Frame);
		// Beer and treasure together give 30.
		Assert.Equal (30, purse.level_score);
		Assert.False (beer);
		Assert.False (treasure);
	}

	[Fact]
	public void Spikes_kill_the_hero_and_a_moving_spike_stops () {
		GameObject hero = Hero ();
		hero.AddComponent<stepOnSpikes> ();
		GameObject spike = Obj ("spike", "spike");
		PlatformHorMove move = spike.AddComponent<PlatformHorMove> ();
		move.rightX = 10;
		Engine.Step (Frame);
		Hit (hero, spike);
		Assert.Equal (0, Health (hero));
		Assert.False (move.enabled);
		// The death flag is raised on the next frame, not by the hit itself.
		Assert.False (GlobalVars.GBDead);
		Engine.Step (Frame);
		Assert.True (GlobalVars.GBDead);
		float x = spike.transform.position.x;
		// The frame loop skips the disabled mover, so the spike keeps its x.
		Engine.Run (0.2f);
		Assert.Equal (x, spike.transform.position.x);
	}

	[Fact]
	public void Death_reloads_the_level_with_the_hero_alive_and_the_fourth_shows_an_ad () {
		GlobalVars.LevelNo = 3;
		// Each pass rebuilds the hero and the ad_controller, since loading the level unloaded the
		// scene; GlobalVars and Advertisement.shown carry over between passes.
		for (int death = 1; death <= 4; death++) {
			GameObject hero = Hero ();
			movement legs = hero.AddComponent<movement> ();
			hero.AddComponent<stepOnSpikes> ();
			hero.AddComponent<UpdateHealth> ();
			GameObject spike = Obj ("spike", "spike", 2f);
			Engine.Step (Frame);
			legs.pressrightbutton ();
			Engine.Run (0.2f);
			Assert.True (hero.transform.position.x > 0.1f);
			Hit (hero, spike);
			// No reload 0.8 s after the hit, and Level 3 is loaded by 1.0 s.
			Engine.Run (0.8f);
			Assert.Null (Engine.loadedScene);
			Engine.Run (0.2f);
			Assert.Equal ("Level 3", Engine.loadedScene);
			// shown counts across passes: 0 through three deaths, 1 after the fourth.
			Assert.Equal (death == 4 ? 1 : 0, Advertisement.shown);
			// Cleared so the next pass's null check sees only its own reload.
			Engine.loadedScene = null;
		}
		Assert.Equal (0, GlobalVars.lives_ad_counter);
	}

	[Fact]
	public void A_stomp_breaks_a_skeleton_that_stands_again_later () {
		GameObject hero = Hero ();
		kill_skeleton kill = Skeleton ();
		GameObject skeleton = kill.gameObject;
		SkeletonWalk walk = skeleton.GetComponent<SkeletonWalk> ();
		Engine.Step (Frame);
		// The skull carries skeleton_hit_on_head, so the hero meeting it is thrown upward and the
		// skeleton lies down.
		Hit (kill.skeleton_head, hero);
		Assert.True (hero.GetComponent<Rigidbody2D> ().velocity.y > 0);
		Assert.True (kill.skeletons_body_prone.activeSelf);
		Assert.False (kill.skeletons_body.activeSelf || kill.skeleton_head.activeSelf || walk.enabled);
		float x = skeleton.transform.position.x;
		// It stays put for 1.6 s, its walk disabled, and stands by 1.8 s, although time_dead is 1
		// s.
		Engine.Run (1.6f);
		Assert.Equal (x, skeleton.transform.position.x);
		Assert.False (kill.skeletons_body.activeSelf);
		Engine.Run (0.2f);
		Assert.True (kill.skeletons_body.activeSelf && kill.skeleton_head.activeSelf && walk.enabled);
		Assert.False (kill.skeletons_body_prone.activeSelf);
		Engine.Run (0.2f);
		Assert.NotEqual (x, skeleton.transform.position.x);
	}

	[Fact]
	public void A_dragon_attack_runs_its_course_and_another_follows () {
		dragonAppear lair = Lair ();
		// Prefabs stay outside the scene, so Find sees only their copies, named with (Clone).
		Engine.Step (Frame);
		GameObject dragon = GameObject.Find ("dragon(Clone)");
		Assert.Equal (new Vector3 (lair.xCoord, lair.yCoord, 0), dragon.transform.position);
		// Breath appears between 1.4 and 1.6 s, offset from xCoord by the dragon's scale x.
		Engine.Run (1.4f);
		Assert.Null (GameObject.Find ("breath(Clone)"));
		Engine.Run (0.2f);
		GameObject breath = GameObject.Find ("breath(Clone)");
		Assert.Equal (lair.xCoord - dragon.transform.localScale.x, breath.transform.position.x);
		// By 2.6 s the breath is gone while the dragon remains; by 3.6 s that dragon is gone and a
		// new copy stands in the scene.
		Engine.Run (1f);
		Assert.False (breath);
		Assert.True (dragon);
		Engine.Run (1f);
		Assert.False (dragon);
		Assert.NotNull (GameObject.Find ("dragon(Clone)"));
	}

	[Fact]
	public void A_skull_shoots_a_fireball_that_flies_its_way () {
		GameObject skull = Obj ("skull");
		skull.transform.localScale = new Vector3 (-1, 1, 1);
		// IsName on fire_skull_shooting reads true only while the shooting bool is set.
		skull.AddComponent<Animator> ().AddState ("fire_skull_shooting", "shooting");
		skull.AddComponent<skull_shoot> ().time_between_shots = 1f;
		GameObject prefab = Engine.Prefab ("skull_fireball");
		prefab.AddComponent<skull_fireball_movement> ();
		Resources.Register ("skull_fireball", prefab);
		Obj ("spawner", x: 3f, y: 2f).AddComponent<spawn_skull_fireball> ().skull = skull;
		Engine.Step (Frame);
		// The fireball spawned in the first frame is renamed so later Finds see only the one fired
		// next.
		GameObject.Find ("skull_fireball(Clone)").name = "parked";
		// shooting is off at 0.92 s, on at 1.12 s, and off again by 1.66 s, when the new fireball
		// exists; none exists yet at 1.42 s.
		Engine.Run (0.9f);
		Assert.False (Anim (skull).GetBool ("shooting"));
		Engine.Run (0.2f);
		Assert.True (Anim (skull).GetBool ("shooting"));
		Engine.Run (0.3f);
		Assert.Null (GameObject.Find ("skull_fireball(Clone)"));
		Engine.Run (0.24f);
		Assert.False (Anim (skull).GetBool ("shooting"));
		GameObject fireball = GameObject.Find ("skull_fireball(Clone)");
		Assert.Equal (-1f, fireball.transform.localScale.x);
		Assert.Equal (2f, fireball.transform.position.y);
		float x = fireball.transform.position.x;
		Assert.InRange (x, 3f, 3.6f);
		Engine.Run (0.5f);
		// It then covers 3 units in 25 frames, 6 units a second along x.
		Assert.Equal (x + 3f, fireball.transform.position.x, 3);
	}

	[Fact]
	public void A_block_on_the_switch_opens_the_exit_once () {
		Obj ("switch_alt");
		GameObject exit = Obj ("exit", "exit");
		exit.AddComponent<Animator> ();
		exit.AddComponent<AudioSource> ();
		exit.AddComponent<openExit> ();
		GameObject button = Obj ("button", "button");
		button.AddComponent<Animator> ();
		button.AddComponent<pressButton> ();
		GameObject block = Obj ("block", "block");
		Engine.Step (Frame);
		Assert.False (Anim (exit).GetBool ("opened"));
		Hit (button, block);
		Assert.True (Anim (exit).GetBool ("opened"));
		// Closed by hand, it stays closed after a second press by the block.
		Anim (exit).SetBool ("opened", false);
		Hit (button, block);
		Assert.False (Anim (exit).GetBool ("opened"));
	}

	[Fact]
	public void The_opened_exit_records_the_level_and_loads_the_score_screen () {
		GlobalVars.LevelNo = 5;
		// With five levels open, finishing level 5 opens a sixth.
		GlobalVars.numberOfLevelsOpened = 5;
		GameObject hero = Hero ();
		hero.AddComponent<collect_treasure> ().level_score = 30;
		hero.AddComponent<exitLevel> ();
		GameObject exit = Obj ("exit", "exit");
		exit.AddComponent<Animator> ().SetBool ("opened", true);
		Engine.Step (Frame);
		Hit (hero, exit);
		Assert.Equal (30, GlobalVars.levelscores[5]);
		Assert.True (GlobalVars.levelComplete[5]);
		Assert.Equal (6, GlobalVars.numberOfLevelsOpened);
		Assert.Equal (6, PlayerPrefs.GetInt ("NumLevelsOpen"));
		Assert.Equal (6, PlayerPrefs.GetInt ("levelsDone"));
		// Scores go through PlayerPrefsX as one comma-joined string, read back here as an array.
		Assert.Equal (30, PlayerPrefsX.GetIntArray ("levelScores")[5]);
		Assert.Equal ("score_screen", Engine.loadedScene);
	}

	[Fact]
	public void The_final_door_finishes_the_game () {
		GameObject hero = Hero ();
		hero.AddComponent<finishGame> ();
		Engine.Step (Frame);
		// A door tagged Final Door loads the scene Exit 0.
		Hit (hero, Obj ("door", "Final Door"));
		Assert.Equal ("Exit 0", Engine.loadedScene);
	}

	[Fact]
	public void Menus_go_back_and_open_and_hide_the_quit_panel () {
		GameObject panel = Obj ("quit panel");
		panel.SetActive (false);
		GameObject menu = Obj ("menu");
		menu.AddComponent<enable_quit_panel> ().quit_panel = panel;
		menu.AddComponent<disable_quit_game_panel> ().quit_panel = panel;
		Engine.Step (Frame);
		// A pressed key reads as down only during the next Step, so each Press is followed by one.
		Input.Press (KeyCode.Escape);
		Engine.Step (Frame);
		Assert.True (panel.activeSelf);
		menu.GetComponent<disable_quit_game_panel> ().back_to_menu ();
		Assert.False (panel.activeSelf);
		menu.GetComponent<enable_quit_panel> ().open_quit_panel ();
		Assert.True (panel.activeSelf);
		Obj ("back").AddComponent<back_button_exit> ();
		// This Step wakes back_button_exit before Escape is pressed.
		Engine.Step (Frame);
		Input.Press (KeyCode.Escape);
		Engine.Step (Frame);
		Assert.Equal ("levels_display_swipe", Engine.loadedScene);
		// Cleared so the last check sees backToMenu's own load.
		Engine.loadedScene = null;
		Obj ("menu button").AddComponent<backToMenu> ().pressExit ();
		Assert.Equal ("levels_display_swipe", Engine.loadedScene);
	}
}
