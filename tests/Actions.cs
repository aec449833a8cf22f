// One short test for each of the game's actions, played through the example's scene.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact drives the scene only through Engine.Play, Engine.Tap, PlayerPrefs and the game's
/// static fields. It checks the outcome on HUD texts, Engine.played and saved values.
/// </summary>
public class Actions : Play {

	/// <summary>
	/// The order is red, green, infected, kills, heals, balls used, health. A fresh game gives {
	/// 10, 10, 50, 0, 0, 0, 100 }.
	/// </summary>
	static float[] Progress() {
		return new float[] { giroscope.poketball_kill, giroscope.poketball_heal, giroscope.infected,
			giroscope.count_kills, giroscope.count_heals, giroscope.count_balls, giroscope.hp_player };
	}

	[Fact]
	public void FirstRunIntro() {
		intro welcome = GameObject.Find("Intro").GetComponent<intro>();
		Assert.True(welcome.intro_canvas.activeInHierarchy);
		Assert.StartsWith("Welcome to the game", welcome.text_welcome.text);
		// Before start is tapped, time is frozen, so the intro waits.
		Assert.Equal(0, Time.timeScale);
		Engine.Tap("button_menu");
		Engine.Play(0.1f);
		Assert.False(Game.Menu.activeSelf);
		// Clearing the sounds here makes the next check see only the click from the start tap.
		Engine.played.Clear();

		Engine.Tap("button_start");
		Assert.Equal(new[] { "click" }, Engine.played);
		Assert.False(welcome.intro_canvas.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(9, giroscope.timein);
		Assert.True(PlayerPrefs.HasKey("intro"));

		// The intro key saved by the start tap makes a new start skip the intro and run time at
		// once.
		NewStart();
		Assert.False(GameObject.Find("Intro").GetComponent<intro>().intro_canvas.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SavedProgress() {
		Assert.Equal(new float[] { 10, 10, 50, 0, 0, 0, 100 }, Progress());
		Engine.Tap("button_start");
		Engine.Tap("button_menu_greenballs");
		NewStart();
		giroscope.hp_player = 50;
		Engine.Play(13);
		float[] played = Progress();
		// The green-ball purchase trades two red balls for one green: 10, 10 becomes 8, 11.
		// Infection rises from 50 to 51 over the 13 seconds.
		Assert.Equal(new float[] { 8, 11, 51 }, played[0..3]);
		Assert.InRange(played[6], 52, 54);

		NewStart();
		// Equal values after a new start show that all seven were saved.
		Assert.Equal(played, Progress());
	}

	[Fact]
	public void RadarHunt() {
		// With the intro key set, a new start runs without a start tap, as FirstRunIntro shows.
		PlayerPrefs.SetFloat("intro", 1);
		string[] messages = { "Keep search...", "Animal is somewhere near...", "Animal just near..." };
		bool[] seen = new bool[3];
		bool wave = false;
		// The loop allows up to 20 fresh hunts, each played frame by frame until an animal
		// appears, and stops once all three radar messages have been seen.
		for (int hunt = 0; hunt < 20 && Array.IndexOf(seen, false) >= 0; hunt++) {
			NewStart();
			while (Animal() == null) {
				Engine.Play(Engine.frame);
				int shown = Array.IndexOf(messages, Message);
				if (shown >= 0) seen[shown] = true;
				wave |= Engine.Find<waveradar>().Count > 0;
			}
		}
		Assert.Equal(new[] { true, true, true }, seen);
		Assert.True(wave);
		Assert.Contains("ping", Engine.played);
		// The frame after the animal appears shows the meeting message and switches the radar off.
		Engine.Play(Engine.frame);
		Assert.Equal("You met the animal", Message);
		Assert.False(giroscope.cat_active);
	}

	[Fact]
	public void InfectionHealthAndHud() {
		PlayerPrefs.SetFloat("intro", 1);
		PlayerPrefs.SetFloat("hp_player", 15);
		NewStart();
		// With health saved at 15, the low-health message is expected within 5.1 seconds.
		Engine.Play(5.1f);
		Assert.True(Game.center_message_hp.enabled);
		Assert.Equal("Low health", Game.center_message_hp.text);
		Engine.Play(7);
		Assert.Equal("Infected: 51%", Game.text_main_infected.text);
		Assert.Equal(51, PlayerPrefs.GetFloat("infected"));
		Assert.InRange(giroscope.hp_player, 17, 19);
		// The bar's x scale is health over 100, so health 18 gives 0.18.
		Assert.Equal(giroscope.hp_player / 100, Game.hp_line.transform.localScale.x);
		Assert.Equal("x 10", Game.text_amount_balls.text);

		giroscope.hp_player = 50;
		giroscope.poketball_kill = 0;
		Engine.Play(Engine.frame);
		Assert.False(Game.center_message_hp.enabled);
		Assert.Equal("No red balls", Game.center_message_redballs.text);
		Assert.True(Game.center_message_redballs.enabled);
		// Switching to green clears the red-balls warning. The count still reads "x 10" because
		// the green balls are untouched.
		Engine.Tap("button_onball");
		Engine.Play(Engine.frame);
		Assert.False(Game.center_message_redballs.enabled);
		Assert.Equal("x 10", Game.text_amount_balls.text);
	}

	[Fact]
	public void ThrowAtTheGrid() {
		Engine.Tap("button_start");
		Engine.Play(5.1f);
		// One red ball is used at once, 10 down to 9, and the count of balls used is saved as 1.
		Engine.Tap("button_5");
		Assert.Equal(9, giroscope.poketball_kill);
		PlayUntil(() => Message == "You missed", 1);
		Assert.Contains("miss", Engine.played);
		Assert.Single(Engine.Find<explosion>().FindAll(e => e.gameObject.name == "Miss effect"));
		Assert.Equal(1, PlayerPrefs.GetFloat("count_balls"));
		Engine.Play(0.1f);
		// At 0.1 s after the miss the ball is at height 15. By 1.5 s later it is back at the -2.72
		// that Scene sets.
		Assert.Equal(15, Ball.transform.position.y);
		Engine.Play(1.5f);
		Assert.Equal(-2.72f, Ball.transform.position.y);
		Engine.Tap("button_9");
		Assert.Equal(8, giroscope.poketball_kill);
	}

	[Fact]
	public void SwitchBallType() {
		Engine.Tap("button_start");
		Engine.played.Clear();
		Engine.Tap("button_onball");
		Assert.True(ball_script.ball_healer);
		Assert.False(ball_script.ball_killer);
		Assert.Equal("Green ball", Ball.renderer.material.mainTexture.name);
		Assert.Equal(new[] { "reload" }, Engine.played);

		// The switch has made the next throw take a green ball, 10 down to 9. A second switch tap
		// leaves the healer type on.
		Engine.Tap("button_5");
		Assert.Equal(9, giroscope.poketball_heal);
		Engine.Tap("button_onball");
		Assert.True(ball_script.ball_healer);
	}

	[Fact]
	public void ThrowAtTheAnimal() {
		cat_script cat = MeetAnimal();
		Engine.Tap("button_npc");
		Engine.Tap("button_npc");
		// Two npc taps and one frame are expected to use one red ball, turn the animal aggressive
		// with its blood material, and start one battle music.
		Engine.Play(Engine.frame);
		Assert.Equal(9, giroscope.poketball_kill);
		Assert.True(cat_script.agression);
		Assert.Same(cat.blood_cat, cat.renderer.material);
		Assert.Single(Engine.Find<battle_music>());
		PlayUntil(() => Message == "You hit", 1.5f);
		Assert.Equal(2, cat.HP);
		// A hit takes HP from Scene's 6 to 2, so the bar scale is 2 / 6, about 0.3333, compared to
		// four decimals.
		Assert.Equal(2f / 6, cat.img.transform.localScale.x, 4);

		Engine.Tap("button_onball");
		Throw();
		// A green throw raises HP by one without starting a second battle music.
		PlayUntil(() => cat.HP == 3, 1.5f);
		Assert.Equal(9, giroscope.poketball_heal);
		Assert.Single(Engine.Find<battle_music>());
	}

	[Fact]
	public void AnimalMovesAndAttacks() {
		cat_script cat = MeetAnimal();
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Play(Engine.frame);
		// A tilt of 0.5 on x is expected to turn the animal to 45 degrees on z.
		Assert.Equal(45, cat.transform.localRotation.eulerAngles.z, 3);

		Throw();
		Engine.Play(3);
		Engine.played.Clear();
		float health = giroscope.hp_player;
		PlayUntil(() => giroscope.hp_player < health, 60);
		// The damage from one attack should fall between 5 and 19.
		Assert.InRange(health - giroscope.hp_player, 5, 19);
		Assert.Contains("attack", Engine.played);
		// The check compares ToString, which rounds each axis to one decimal, so only a real move
		// from (0, 0, 5) counts.
		Assert.NotEqual(new Vector3(0, 0, 5).ToString(), cat.transform.localPosition.ToString());
		Assert.Equal("Animal is attacking you! Heal or destroy her.", Message);
	}

	[Fact]
	public void Kill() {
		cat_script cat = MeetAnimal();
		float infected = giroscope.infected;
		// Three red balls and no green ones leave exactly three kill throws.
		giroscope.poketball_kill = 3;
		giroscope.poketball_heal = 0;
		Throw();
		Throw();
		Throw();
		PlayUntil(() => cat.HP == 0, 1.5f);
		Engine.Play(Engine.frame);
		Assert.Equal(90, cat.transform.localRotation.eulerAngles.z);
		Vector3 place = cat.transform.localPosition;
		// Kept from where the animal lay, this position is the one where a pickup should then
		// appear.
		PlayUntil(() => Animal() == null, 1.6f);

		float n = PlayerPrefs.GetFloat("death_npc");
		Assert.InRange(n, 10, 14);
		// The drop in infection must equal the saved death_npc value, between 10 and 14.
		Assert.Equal(infected - n, giroscope.infected);
		Assert.Equal(1, PlayerPrefs.GetFloat("count_kills"));
		Engine.Play(Engine.frame);
		Assert.Equal("You destroyed the animal. Infection decreased by " + n + "%", Message);
		Assert.Contains(Engine.Find<poketball>(), p => p.transform.position.ToString() == place.ToString());
		Assert.True(giroscope.cat_active);
	}

	[Fact]
	public void Heal() {
		cat_script cat = MeetAnimal();
		float infected = giroscope.infected;
		Engine.Tap("button_onball");
		Throw();
		Throw();
		Throw();
		PlayUntil(() => cat.HP == 6, 1.5f);
		Engine.Play(Engine.frame);
		Assert.Single(Engine.Find<explosion_with_sound>());
		Assert.Contains("healed", Engine.played);

		PlayUntil(() => giroscope.count_heals == 1, 1.1f);
		float n = PlayerPrefs.GetFloat("death_npc");
		Assert.Equal(infected - n, giroscope.infected);
		Assert.Equal(1, PlayerPrefs.GetFloat("count_heals"));
		Engine.Play(Engine.frame);
		Assert.Equal("You healed the animal. Infection decreased by " + n + "%", Message);
		// Positions are compared through ToString, so they must match to one decimal.
		Assert.Contains(Engine.Find<poketball>(), p => p.transform.position.ToString() == giroscope.cat_position_of_dead.ToString());
		Assert.True(cat_script.escape);
		PlayUntil(() => Animal() == null, 4);
	}

	[Fact]
	public void Escape() {
		bool left = false, right = false;
		for (int i = 0; i < 20 && !(left && right); i++) {
			// Saved values are wiped each round, so every round starts from a fresh game.
			PlayerPrefs.DeleteAll();
			NewStart();
			cat_script cat = MeetAnimal();
			// With escape_time at 0 the animal leaves without waiting.
			cat.escape_time = 0;
			float infected = giroscope.infected;
			PlayUntil(() => Animal() == null, 3);
			left |= cat.transform.localPosition.x < 0;
			right |= cat.transform.localPosition.x > 0;

			float n = PlayerPrefs.GetFloat("bitten_npc");
			// The saved bitten_npc value, 4 to 9, must raise infection by exactly that amount and
			// be saved with it.
			Assert.InRange(n, 4, 9);
			Assert.Equal(infected + n, giroscope.infected);
			Assert.Equal(giroscope.infected, PlayerPrefs.GetFloat("infected"));
			Engine.Play(Engine.frame);
			Assert.Equal("Animal escaped and bitten the others. Infection increased by " + n + "%", Message);
		}
		// Escapes must have gone at least once to each side over up to 20 rounds.
		Assert.True(left && right);
	}

	[Fact]
	public void BattleMusic() {
		cat_script cat = MeetAnimal();
		Engine.Tap("button_npc");
		Engine.Play(Engine.frame);
		Assert.Single(Engine.Find<battle_music>());
		cat.escape_time = 0;
		PlayUntil(() => Engine.Find<battle_music>().Count == 0, 12);
		Assert.True(battle_music.music_enable);
	}

	[Fact]
	public void Pickups() {
		Engine.Tap("button_start");
		Engine.played.Clear();
		for (int kind = 1; kind <= 3; kind++) GameObject.Instantiate(Game.pballs[kind], new Vector3(), Quaternion.identity);
		// This frame runs Start on the new pickups. Tap skips behaviours that have not started, so
		// the taps below need it.
		Engine.Play(Engine.frame);
		giroscope.hp_player = 50;
		// Each tap calls OnMouseDown on the first started behaviour that has it, in the order the
		// objects were made.
		Engine.Tap("OnMouseDown");
		Engine.Tap("OnMouseDown");
		Engine.Tap("OnMouseDown");
		Assert.InRange(giroscope.poketball_kill, 12, 14);
		Assert.InRange(giroscope.poketball_heal, 12, 14);
		Assert.InRange(giroscope.hp_player, 70, 99);
		Assert.Equal(new float[] { giroscope.poketball_kill, giroscope.poketball_heal, giroscope.hp_player },
			new[] { PlayerPrefs.GetFloat("poketballs_kill"), PlayerPrefs.GetFloat("poketballs_heal"), PlayerPrefs.GetFloat("hp_player") });
		Assert.Equal(new[] { "blink", "blink", "blink" }, Engine.played);
		Assert.True(giroscope.poket_ball_spawn_active);

		SpriteRenderer sprite = ((GameObject)GameObject.Instantiate(Game.pballs[1], new Vector3(), Quaternion.identity)).GetComponent<SpriteRenderer>();
		// A new red pickup is expected hidden at 7.1 s, shown again 0.3 s later, and gone from the
		// scene after 2.7 s more.
		Engine.Play(7.1f);
		Assert.False(sprite.enabled);
		Engine.Play(0.3f);
		Assert.True(sprite.enabled);
		Engine.Play(2.7f);
		Assert.DoesNotContain(sprite.GetComponent<poketball>(), Engine.Find<poketball>());
	}

	[Fact]
	public void Effects() {
		Engine.Tap("button_start");
		PlayUntil(() => Engine.Find<waveradar>().Count > 0, 6);
		Engine.Play(0.66f);
		Assert.NotEmpty(Engine.Find<waveradar>());
		// The radar wave lasts between 0.66 and 0.72 seconds.
		Engine.Play(0.06f);
		Assert.Empty(Engine.Find<waveradar>());

		GameObject.Instantiate(Game.cats[1].GetComponent<cat_script>().healing, new Vector3(), Quaternion.identity);
		Engine.Play(Engine.frame);
		Assert.Equal("healed", Game.audio.clip.name);
		Engine.Play(1.96f);
		Assert.NotEmpty(Engine.Find<explosion_with_sound>());
		// Gone between 1.98 and 2.04 seconds, which matches the time_to_destroy of 2 set in Scene.
		Engine.Play(0.06f);
		Assert.Empty(Engine.Find<explosion_with_sound>());
	}

	[Fact]
	public void MenuAndStatistics() {
		Engine.Tap("button_start");
		Engine.Tap("button_menu");
		Engine.Play(Engine.frame);
		// The open menu freezes time, and the statistics show a fresh game's values.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Menu.activeInHierarchy);
		Assert.Equal(new[] { "Total infected: 50%", "Animals killed :0", "Healed animals: 0", "Used balls: 0", "Your status: Beginner", "x 10", "x 10" },
			new[] { Game.text_menu_infected.text, Game.text_menu_killed.text, Game.text_menu_healed.text, Game.text_menu_outball.text,
				Game.text_menu_status.text, Game.text_menu_redball.text, Game.text_menu_greenball.text });

		Engine.Tap("button_menu_back");
		Engine.Play(Engine.frame);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Menu.activeSelf);
	}

	[Fact]
	public void MenuActions() {
		Engine.Tap("button_start");
		Engine.Tap("button_menu");
		Engine.Tap("button_menu_language");
		Engine.Play(Engine.frame);
		Assert.Equal(1, PlayerPrefs.GetFloat("language"));
		// Language 1 gives the menu its Russian title and Russian help panel.
		Assert.Equal("Меню", Game.text_menu_name.text);
		Engine.Tap("button_menu_help");
		Assert.True(Game.help_panel_rus.activeSelf);
		Assert.False(Game.help_panel_eng.activeSelf);
		Engine.Tap("button_menu_help_exit");
		Assert.False(Game.help_panel_rus.activeSelf);
		Engine.Tap("button_menu_private_policy");
		Assert.Equal("https://privacy-policy.example/document/pub", Application.openedURL);

		Engine.Tap("button_menu_redballs");
		// The red-ball purchase trades two green balls for one red: 10, 10 becomes 11, 8. The
		// green purchase after it turns 11, 8 into 9, 9.
		Assert.Equal(new float[] { 11, 8 }, new[] { PlayerPrefs.GetFloat("poketballs_kill"), PlayerPrefs.GetFloat("poketballs_heal") });
		Engine.Tap("button_menu_greenballs");
		Assert.Equal(new float[] { 9, 9 }, new[] { giroscope.poketball_kill, giroscope.poketball_heal });
		Engine.Tap("button_menu_language");
		Assert.Equal(0, PlayerPrefs.GetFloat("language"));
		Engine.Tap("button_menu_language");
		NewStart();
		// Language goes 1, 0, 1 over the three taps, and the last value survives a new start.
		Assert.Equal(1, PlayerPrefs.GetFloat("language"));
	}

	[Fact]
	public void Ads() {
		Engine.Tap("button_start");
		Engine.Tap("button_menu");
		Engine.Tap("button_menu_adcolony");
		// The three clicks come from start, menu and the ad button. No video is available, so the
		// counts stay at 10.
		Assert.Equal(new[] { "click", "click", "click" }, Engine.played);
		Assert.Equal(new float[] { 10, 10 }, new[] { giroscope.poketball_kill, giroscope.poketball_heal });
		// Calling the reward callback that the game assigned, with an amount of 5, adds 5 to both
		// counts: 10 becomes 15.
		AdColony.OnV4VCResult(true, "balls", 5);
		Assert.Equal(new float[] { 15, 15 }, new[] { giroscope.poketball_kill, giroscope.poketball_heal });
	}

	[Fact]
	public void EndOfGame() {
		Engine.Tap("button_start");
		end_game end = Game.panel_end_game.GetComponent<end_game>();
		giroscope.hp_player = 0;
		Engine.Play(0.1f);
		Assert.True(Game.panel_end_game.activeSelf);
		// The click left over from the start tap comes first, then the end music once health
		// reaches 0.
		Assert.Equal(new[] { "click", "end music" }, Engine.played);
		Assert.Equal(new[] { "You Dead", "You Lose" }, new[] { end.message_you_dead.text, end.message_end_game.text });
		Assert.False(end.final_buttons.activeSelf);
		Engine.Play(5.1f);
		Assert.True(end.final_buttons.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The intro key is gone after the end screen, but language stays.
		Assert.False(PlayerPrefs.HasKey("intro"));
		Assert.True(PlayerPrefs.HasKey("language"));

		Engine.Tap("button_rate");
		Assert.StartsWith("market://", Application.openedURL);
		Engine.Tap("button_restart");
		// Restart is expected to unfreeze time at once. The scene is rebuilt at the end of that
		// frame, with full health and the intro shown again.
		Assert.Equal(1, Time.timeScale);
		Engine.Play(Engine.frame);
		Assert.False(Game.panel_end_game.activeSelf);
		Assert.Equal(100, giroscope.hp_player);
		Assert.True(GameObject.Find("Intro canvas").activeSelf);

		Engine.Tap("button_start");
		giroscope.infected = 0;
		Engine.Play(5.1f);
		// The panel is looked up again because the restart rebuilt the scene, and the old end_game
		// belongs to removed objects.
		end = Game.panel_end_game.GetComponent<end_game>();
		Assert.Equal(new[] { "You win!", "Congratulations!" }, new[] { end.message_you_dead.text, end.message_end_game.text });
		Assert.Contains("win music", Engine.played);
		Engine.Tap("button_exit");
		// Exit sets Application.quit, which stops Engine.Play and the example's input loop.
		Assert.True(Application.quit);
	}

	[Fact]
	public void CameraView() {
		WebCamTexture picture = (WebCamTexture)GameObject.Find("Camera background").renderer.material.mainTexture;
		// The background's texture must be a WebCamTexture that is already playing.
		Assert.True(picture.isPlaying);
	}
}
