// The rules that the game's actions rest on, where they can break.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the game's rules, each starting from Play's fresh start: saved prefs cleared, the
/// scripts' statics reset, the scene loaded and one frame played. Each test taps named buttons
/// through Engine.Tap, sets giroscope's static counters directly and plays time with Engine.Play.
/// It then checks statics, Engine.played, on-screen text or PlayerPrefs. The constructor has
/// already run one start, so a test that needs other saved prefs sets them and then calls NewStart
/// again.
/// </summary>
public class Rules : Play {

	[Fact]
	public void GridThrowsAreRefusedWhileTheBallIsBusyWithoutStockOrWithAnAnimalOut() {
		Engine.Tap("button_start");
		giroscope.poketball_kill = 0;
		// Clearing here leaves only what the next refused tap plays.
		Engine.played.Clear();
		Engine.Tap("button_5");
		Assert.Equal(new[] { "none" }, Engine.played);
		Assert.False(Ball.move_ball_miss);

		giroscope.poketball_kill = 5;
		Engine.Tap("button_5");
		Engine.Tap("button_2");
		Engine.Play(1);
		Engine.Tap("button_2");
		// Five becomes four, so only the first of the three taps spent a ball; both button_2 taps
		// came while the ball was still busy.
		Assert.Equal(4, giroscope.poketball_kill);

		Engine.Play(1.6f);
		PlayUntil(() => Animal() != null, 120);
		Engine.Tap("button_2");
		// With the animal out, a grid tap still leaves four.
		Assert.Equal(4, giroscope.poketball_kill);
		Assert.False(Ball.move_ball_miss);
	}

	[Fact]
	public void TradesAreRefusedWithoutTwoBalls() {
		giroscope.poketball_kill = 1;
		giroscope.poketball_heal = 1;
		Engine.Tap("button_menu_redballs");
		Engine.Tap("button_menu_greenballs");
		Assert.Equal(new[] { "none", "none" }, Engine.played);
		Assert.Equal(new float[] { 1, 1 }, new[] { giroscope.poketball_kill, giroscope.poketball_heal });
		Assert.False(PlayerPrefs.HasKey("poketballs_kill"));
	}

	[Fact]
	public void StatusRanksFollowKillsAndHeals() {
		Engine.Tap("button_start");
		Engine.Tap("button_menu");
		// Kills and heals per rank, in order: for example 1 kill and 6 heals gives Benefactor, 5
		// kills and 1 heal gives Ruthless.
		float[,] counts = { { 3, 3 }, { 1, 2 }, { 1, 6 }, { 1, 12 }, { 1, 0 }, { 5, 1 }, { 12, 2 } };
		string[] ranks = { "Equitable", "Merciful", "Benefactor", "Best healer", "Brutal", "Ruthless", "Killer" };
		for (int i = 0; i < ranks.Length; i++) {
			giroscope.count_kills = counts[i, 0];
			giroscope.count_heals = counts[i, 1];
			// The status text is read after one frame has run on the new counts.
			Engine.Play(Engine.frame);
			Assert.Equal("Your status: " + ranks[i], Game.text_menu_status.text);
		}
	}

	[Fact]
	public void FullInfectionTakesPrecedenceOverDeathOnTheLoseScreen() {
		Engine.Tap("button_start");
		giroscope.hp_player = 0;
		giroscope.infected = 100;
		// Health 0 and infection 100 are set together, so the screen must pick one message.
		Engine.Play(0.1f);
		end_game end = Game.panel_end_game.GetComponent<end_game>();
		Assert.Equal(new[] { "All animals are infected", "You Lose" }, new[] { end.message_you_dead.text, end.message_end_game.text });
	}

	[Fact]
	public void IntroSpeaksRussianOnARussianSystem() {
		string language = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		PlayerPrefs.DeleteAll();
		try {
			NewStart();
		} finally {
			// LANG is restored even if the start throws, so later tests run under the old setting.
			Environment.SetEnvironmentVariable("LANG", language);
		}
		Assert.StartsWith("Добро пожаловать", GameObject.Find("Welcome").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(1, PlayerPrefs.GetFloat("language"));
	}

	[Fact]
	public void TheAnimalIsPutOffWhileThePlayerHasFewerThanThreeOfEitherBall() {
		PlayerPrefs.SetFloat("poketballs_kill", 2);
		PlayerPrefs.SetFloat("poketballs_heal", 2);
		NewStart();
		Engine.Tap("button_start");
		Engine.Play(30);
		Assert.Null(Animal());
		// The wait timer is still running after 30 seconds.
		Assert.True(giroscope.timein > 0);
		// Kill balls stay at two, yet three heal balls let the animal come.
		giroscope.poketball_heal = 3;
		PlayUntil(() => Animal() != null, 300);
	}

	[Fact]
	public void TheAnimalRunsOffLaterOnceHitAndWhenThePlayerIsDeadOrOutOfBalls() {
		cat_script cat = MeetAnimal();
		float escape = cat.escape_time;
		Engine.Tap("button_npc");
		Engine.Play(Engine.frame);
		// One hit pushes the escape time back by 0.9 to 4 seconds.
		Assert.InRange(cat.escape_time - escape, 0.9f, 4);

		giroscope.poketball_kill = 0;
		giroscope.poketball_heal = 0;
		Engine.Play(Engine.frame);
		// With no balls left it does not run off on the next frame, only within three seconds.
		Assert.False(cat_script.escape);
		PlayUntil(() => cat_script.escape, 3);
		Assert.Equal(2, cat.HP);

		PlayerPrefs.DeleteAll();
		NewStart();
		MeetAnimal();
		PlayUntil(() => Animal().transform.localPosition.z >= 5, 1);
		giroscope.hp_player = 0;
		Engine.Play(Engine.frame);
		Assert.True(cat_script.escape);
	}

	[Fact]
	public void LungesHurtAtMostOnceInTwoSeconds() {
		MeetAnimal();
		Throw();
		// Starting at two lets a hit on the first frame pass.
		float health = giroscope.hp_player, since = 2;
		for (int frame = 0; frame < 1500; frame++) {
			Engine.Play(Engine.frame);
			since += Engine.frame;
			if (giroscope.hp_player < health) {
				// Half a frame of slack covers the float sum of frame steps.
				Assert.True(since >= 2 - Engine.frame / 2);
				since = 0;
			}
			health = giroscope.hp_player;
		}
		Assert.True(health < 100);
	}
}
