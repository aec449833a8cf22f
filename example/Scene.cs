// The game's scene, built in code as the Unity scene and its prefabs would hold it: the objects, the
// prefabs and the inspector values that the scripts read. Art and sounds are blank, named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	/// <summary>
	/// Engine.Load empties the object list before calling this, and calls it again at the end of
	/// the frame after Application.LoadLevel. So each call must build the whole scene anew, and
	/// references into an older build no longer point at objects in the scene.
	/// </summary>
	public static void Build() {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>();
		giroscope game = camera.AddComponent<giroscope>();
		game.ping = Clip("ping");
		game.click = Clip("click");
		game.none = Clip("none");
		game.attack_and_death = Clip("attack");
		game.end_music = Clip("end music");
		// Each clip needs a name because AudioSource.Play records only the name in Engine.played,
		// which the reports and the tests compare, as with "click" or "end music".
		game.win_music = Clip("win music");

		GameObject hud = new GameObject("HUD");
		game.hp_line = Image("Health bar", hud);
		game.text_now = Text("Message", hud);
		game.text_amount_balls = Text("Balls", hud);
		game.text_main_infected = Text("Infected", hud);
		game.center_message_hp = Text("Low health", hud);
		game.center_message_redballs = Text("No red balls", hud);
		game.center_message_greenballs = Text("No green balls", hud);
		game.radar_line = Child("Radar", hud);
		// The wave is a prefab, so neither it nor its waveradar runs until a script instantiates
		// it.
		game.radar_effect = Effect("Radar wave");
		game.radar_effect.AddComponent<waveradar>();
		game.cats = new GameObject[] { Animal("Cat"), Animal("Dog") };
		AudioClip blink = Clip("blink");
		// Each pickup's array index equals its kind number, so the tests instantiate pballs[1] to
		// pballs[3] to get the red, green and health pickups.
		game.pballs = new GameObject[] {
			Pickup("Empty pickup", 0, blink), Pickup("Red balls pickup", 1, blink),
			Pickup("Green balls pickup", 2, blink), Pickup("Health pickup", 3, blink)
		};

		GameObject menu = new GameObject("Menu");
		// The menu is inactive from the start, so the frame loop and Find skip every text and
		// image under it until a script activates it.
		menu.SetActive(false);
		game.Menu = menu;
		game.text_menu_name = Text("Menu title", menu);
		game.text_menu_statistic = Text("Statistic", menu);
		game.text_menu_infected = Text("Total infected", menu);
		game.text_menu_killed = Text("Killed", menu);
		game.text_menu_healed = Text("Healed", menu);
		game.text_menu_outball = Text("Used balls", menu);
		game.text_menu_status = Text("Status", menu);
		game.text_menu_redball = Text("Red balls", menu);
		game.text_menu_greenball = Text("Green balls", menu);
		game.text_menu_private_policy = Text("Private policy", menu);
		game.img_menu_eng = Image("Rules ENG", menu);
		game.img_menu_rus = Image("Rules RUS", menu);
		game.help_panel_eng = Image("Help ENG", menu).gameObject;
		game.help_panel_rus = Image("Help RUS", menu).gameObject;
		game.button_buy_eng = Image("Buy balls ENG", menu).gameObject;
		game.button_buy_rus = Image("Buy balls RUS", menu).gameObject;

		GameObject background = new GameObject("Camera background");
		background.AddComponent<Renderer>().material = Material("Camera picture");
		// The material starts with no texture. The CameraView test expects camera_view to put a
		// playing WebCamTexture on it.
		background.AddComponent<camera_view>();

		GameObject ball = new GameObject("Pocket ball");
		// The ball is a live object, not a prefab. ThrowAtTheGrid expects it back at this height
		// of -2.72 after a throw.
		ball.transform.position = new Vector3(0.15f, -2.72f, -1.98f);
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Renderer>().material = Material("Pocket ball");
		ball_script thrower = ball.AddComponent<ball_script>();
		thrower.miss_effect = Effect("Miss effect");
		thrower.kill_effect = Effect("Hit effect");
		thrower.heal_effect = Effect("Heal effect");
		thrower.texture_button_killer = new Texture2D { name = "Red ball" };
		thrower.texture_button_healer = new Texture2D { name = "Green ball" };
		thrower.reload = Clip("reload");
		thrower.miss = Clip("miss");
		thrower.heal = Clip("heal");
		thrower.hit = Clip("hit");
		thrower.none = game.none;

		GameObject canvas = Child("Intro canvas", null);
		canvas.SetActive(false);
		// The intro object sits outside the canvas. As a child of the inactive canvas, Running
		// would be false for it, and its Start would never run.
		intro welcome = new GameObject("Intro").AddComponent<intro>();
		welcome.maincamera = camera;
		welcome.click = game.click;
		welcome.intro_canvas = canvas;
		welcome.text_welcome = Text("Welcome", canvas);
		welcome.text_center = Text("Intro text", canvas);

		GameObject panel = new GameObject("End panel");
		panel.SetActive(false);
		// The panel's own white Image makes "End panel" appear in the reported images whenever the
		// panel is active.
		panel.AddComponent<Image>();
		end_game end = panel.AddComponent<end_game>();
		game.panel_end_game = panel;
		end.maincamera = camera;
		end.pocket_ball = ball;
		end.click = game.click;
		end.message_you_dead = Text("End message", panel);
		end.message_end_game = Text("End result", panel);
		end.final_buttons = Child("Final buttons", panel);
		// All three texts sit under final_buttons, so hiding that one object hides them all.
		end.message_rate = Text("Rate", end.final_buttons);
		end.text_restart = Text("Restart", end.final_buttons);
		end.text_exit = Text("Exit", end.final_buttons);
	}

	// An animal prefab with its own effects and music, HP 6 as the inspector sets it.
	static GameObject Animal(string name) {
		GameObject animal = Prefab(name);
		animal.AddComponent<Animation>();
		animal.AddComponent<Renderer>();
		cat_script cat = animal.AddComponent<cat_script>();
		// Engine.Copy rewrites fields that point at the original or its components and children.
		// In an instantiated animal, this field, img and img_fon point at the copy, while
		// explosion, healing and battle_sound keep pointing at their own prefabs.
		cat.cat = animal;
		cat.explosion = Effect(name + " explosion");
		cat.healing = Prefab(name + " healing");
		explosion_with_sound healing = cat.healing.AddComponent<explosion_with_sound>();
		healing.healed_sound = Clip("healed");
		// Effects expects a spawned healing effect still running after 1.98 s and gone by 2.04 s.
		healing.time_to_destroy = 2;
		cat.battle_sound = Prefab("Battle music");
		cat.battle_sound.AddComponent<AudioSource>();
		cat.battle_sound.AddComponent<battle_music>();
		cat.calm_cat = Material(name + " calm");
		cat.blood_cat = Material(name + " attack");
		cat.img_fon = Image(name + " health background", animal);
		cat.img = Image(name + " health bar", animal);
		cat.attack_blood_texture = new Texture2D { name = "Blood" };
		cat.HP = 6;
		return animal;
	}

	static GameObject Pickup(string name, int kind, AudioClip blink) {
		GameObject pickup = Prefab(name);
		pickup.AddComponent<SpriteRenderer>();
		poketball ball = pickup.AddComponent<poketball>();
		ball.nomber_effect = kind;
		ball.blink = blink;
		return pickup;
	}

	static GameObject Effect(string name) {
		GameObject effect = Prefab(name);
		effect.AddComponent<explosion>();
		return effect;
	}

	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		// The constructor still adds the prefab to Engine.objects, but activeInHierarchy is false,
		// which keeps it out of the loop. The copy made by Instantiate does not take over
		// isPrefab, so the copy runs.
		prefab.isPrefab = true;
		return prefab;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject child = new GameObject(name);
		// A null parent leaves a root object. Only the parent link is set, so localPosition stays
		// zero and the child sits at its parent's position.
		if (parent != null) child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// A new text starts empty and white at full alpha, so Show prints it only once a script gives
	/// it text.
	/// </summary>
	static Text Text(string name, GameObject parent) {
		return Child(name, parent).AddComponent<Text>();
	}

	static Image Image(string name, GameObject parent) {
		return Child(name, parent).AddComponent<Image>();
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static Material Material(string name) {
		return new Material { name = name };
	}
}
