// What every test starts from: a first start of the program on a machine with nothing saved, the
// example's scene loaded and its first frame played.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {

	protected Play() {
		PlayerPrefs.DeleteAll();
		NewStart();
	}

	// A new start of the program: the scripts' statics as a fresh process has them, the scene anew.
	protected static void NewStart() {
		Time.timeScale = 1;
		Input.acceleration = new Vector3();
		Application.openedURL = null;
		Application.quit = false;
		foreach (Type type in typeof(giroscope).Assembly.GetTypes()) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
		}
		Engine.Load(Scene.Build);
		Engine.Play(Engine.frame);
		Engine.played.Clear();
	}

	protected static giroscope Game { get { return GameObject.Find("Main Camera").GetComponent<giroscope>(); } }
	protected static ball_script Ball { get { return GameObject.Find("Pocket ball").GetComponent<ball_script>(); } }
	protected static string Message { get { return Game.text_now.text; } }

	protected static cat_script Animal() {
		return Engine.Find<cat_script>().Find(cat => true);
	}

	// Plays frame by frame until the condition holds, at most that many seconds.
	protected static void PlayUntil(Func<bool> condition, float seconds) {
		for (int i = 0; i < seconds / Engine.frame && !condition(); i++) Engine.Play(Engine.frame);
		Assert.True(condition());
	}

	// Starts the hunt from the intro and plays until the animal is out, which it keeps from
	// escaping on its own.
	protected static cat_script MeetAnimal() {
		Engine.Tap("button_start");
		PlayUntil(() => Animal() != null, 120);
		Engine.Play(Engine.frame);
		Animal().escape_time = 1000;
		return Animal();
	}

	// Plays until the ball is ready, then throws it at the animal.
	protected static void Throw() {
		ball_script ball = Ball;
		PlayUntil(() => !ball.move_ball_hit && !ball_script.return_ball && ball.return_ball_timer <= 0.1f, 4);
		Assert.True(Engine.Tap("button_npc"));
	}
}
