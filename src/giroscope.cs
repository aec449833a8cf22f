/*
 * Runs one game session frame by frame. Start restores the player's health, infection percentage,
 * ball counts and statistics from PlayerPrefs. Each Update clamps those values, heals or damages
 * the player, raises infection on a random timer, sends radar pings that count down to spawning an
 * animal, and ends the game when health reaches zero or infection reaches 0 or 100. Static fields
 * are shared with other scripts, and this script reads flags from cat_script, ball_script,
 * end_game and intro. Text is shown in Russian when language_nomber is 1 and in English otherwise,
 * and button handlers trade balls, switch language and sometimes show interstitial ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class giroscope : MonoBehaviour {
	/// <summary>
	/// Red (killer) ball count, saved under "poketballs_kill". Update clamps it to 0..99 every
	/// frame.
	/// </summary>
	public static float poketball_kill = 0;
	/// <summary>
	/// Green (healer) ball count, saved under "poketballs_heal" and clamped to 0..99 like the red
	/// count.
	/// </summary>
	public static float poketball_heal = 0;
	/// <summary>
	/// Seconds left until an animal spawns. It counts down only while cat_active is true, and its
	/// value picks the radar ping tier: 20 or more is far, 11 to 19 is near, 1 to 10 is close.
	/// </summary>
	public static float timein = 0;
	/// <summary>
	/// Countdown between radar pings. It starts at 0 and Start adds 5, so the first ping comes
	/// about five seconds in.
	/// </summary>
	private float time_wave;
	private float language_nomber; //язык
	/// <summary>
	/// Chosen from 1..cats.Length-1, so cats[0] is never spawned. The value is also saved under
	/// "cat_find".
	/// </summary>
	public int n; // индекс появившегося животного
	/// <summary>
	/// Starts at 0, so no ball can drop until a radar ping rolls a new value.
	/// </summary>
	private int ball_drop_roll; //рандом покемонов
	/// <summary>
	/// True while the player is searching. This script sets it true only in Start, and clears it
	/// when an animal spawns or the game ends.
	/// </summary>
	public static bool cat_active; //активировать животного
	private bool menu_collection; //меню
	public static bool poket_ball_spawn_active; //создавать покемонов
	/// <summary>
	/// When another script sets this flag, the next Update drops a ball at cat_position_of_dead,
	/// with the type picked by the player's health, and then clears the flag.
	/// </summary>
	public static bool poket_ball_of_win_npc; //покемоны после победы
	public static Vector3 cat_position_of_dead; //позиция в которую спавняться покемоны

	//--------------------------------------варианты текстов радара
	private bool daleko;
	private bool sredne;
	private bool blizko;
	public static bool nashel;
	//---------------------------------
	public Image hp_background; //задний фон здоровья
	public Image hp_line; // полоска жизни
	/// <summary>
	/// Saved under "hp_player" and clamped to 0..100. The health bar is drawn from this value.
	/// </summary>
	public static float hp_player; 
	private float start_hp_player; //стартовое значение жизни
	/// <summary>
	/// Set from outside this script. Update throws it away while hp_hit_timer is still
	/// non-negative, which gives a short gap between hits.
	/// </summary>
	public static bool hp_hit; //получает ли игрок урон
	/// <summary>
	/// One-shot guard, so the defeat or victory music starts only once even though the end checks
	/// run every frame.
	/// </summary>
	private bool hp_on_end_music; //музыка при смерти
	private float hp_hit_timer;
	private float hp_up_timer;
	//---------------------
	public GameObject panel_end_game; //Экран конца игры
	public GameObject radar_effect; //импульс радара
	public GameObject radar_line; // радар
	private GameObject currect_cat; //текущее животное
	public GameObject[] cats; //массив животных
	public GameObject[] pballs; //массив покебыболов
	//-----------------звуки
	public AudioClip ping; // пинг камеры
	public AudioClip click; // клик
	public AudioClip none; // нет покебыболов
	public AudioClip attack_and_death; // атака животного
	public AudioClip end_music; // кончилась игра (мы проиграли)
	public AudioClip win_music; // мы победили
	//------------------ENG-RUS
	public Text text_now; // текст сейчас
	public Text text_amount_balls; //текст колличества шаров
	public Text text_infected; // текст: Заражение
	public Text center_message_hp; //Сообщение в центре экрана (мало жизни)
	public Text center_message_redballs; // Сообщение в центре экрана красных шаров
	public Text center_message_greenballs; // Сообщение в центре экрана зеленых шаров
	public static bool message_off; //есть ли онлайн сообщения на экране
	//***************МЕНЮ
	public GameObject Menu; //меню
	public Text text_menu_name; // название менюю
	public Text text_menu_statistic; // текст: статистика игрока
	public Text text_menu_infected; // текст: Всего заражённых
	public Text text_menu_killed; // текст: Животных убито
	public Text text_menu_healed; // текст: Животных вылечено
	public Text text_menu_outball; //текст: Шаров потрачено
	public Text text_menu_status; // текст: Статус
	public Text text_menu_redball; // текст количества красных шаров в меню
	public Text text_menu_greenball; // текст количества зеленых шаров в меню
	public Text text_menu_private_policy; // Политика конфеденциальности
	public Image img_menu_eng; //Правила ENG
	public Image img_menu_rus; //Правила RUS
	public GameObject help_panel_eng; //Окно инструкций ENG
	public GameObject help_panel_rus; //Окно инструкций RUS
	public GameObject button_buy_eng; // кнопка ENG - купить покебыболы за видео
	public GameObject button_buy_rus; // кнопка RUS - купить покебыболы за видео
	//*************передеваемый ENG-RUS*******
	public Text text_main_infected; // текст заражения отображаемый в игре

	/// <summary>
	/// Saved under "infected" and defaulting to 50. Reaching 0 wins the game and reaching 100 loses
	/// it.
	/// </summary>
	public static float infected; //процент заражения
	private float infected_timer; //таймер увеличения процента заражения
	public static float count_balls; //колличество потраченных шаров
	public static float count_kills; //уничторженые животные
	public static float count_heals; //вылеченные животные
	/// <summary>
	/// Holds an integer roll. Each button compares it to a single value to decide whether an
	/// interstitial ad is shown.
	/// </summary>
	private float reclam_randomizer;

//-----------------------
	public string appVersion = "1.0";
	public string appId = string.Empty;
	public string zoneId = string.Empty;
//-------------------------
	void Start () {
		// Subscribes to the ad-opened event only when an interstitial instance exists.
		AdmobVNTIS_Interstitial adMobInt = AdmobVNTIS_Interstitial._get();
		if (adMobInt != null){
			adMobInt.OnAdOpened += callThisMethodWhenAdOpened;
		}
//---------------------------
		ConfigureZoneString();
		AdColony.Configure(appVersion, appId, new string[] { zoneId });
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;		
		AdColony.OnV4VCResult = UpdateCurrencyText;
//=============================
		hp_hit = false;
		//счетчик покемболов убийц
		if(PlayerPrefs.HasKey("poketballs_kill") == true){
			poketball_kill = PlayerPrefs.GetFloat("poketballs_kill");
		}else{
			poketball_kill = 10;
		}
		//счетчик покемболов целителей
		if(PlayerPrefs.HasKey("poketballs_heal") == true){
			poketball_heal = PlayerPrefs.GetFloat("poketballs_heal");
		}else{
			poketball_heal = 10;
		}
		//счетчик рандомного заражения
		if(PlayerPrefs.HasKey("infected") == true){
			infected = PlayerPrefs.GetFloat("infected");
		}else{
			infected = 50;
		}
		// The first infection tick comes after 12 seconds; later ticks use a random delay.
		infected_timer = 12; //таймер заражения
		//счетчик уничножития животных
		if(PlayerPrefs.HasKey("count_kills") == true){
			count_kills = PlayerPrefs.GetFloat("count_kills");
		}else{
			count_kills = 0;
		}
		//счетчик вылеченных животных
		if(PlayerPrefs.HasKey("count_heals") == true){
			count_heals = PlayerPrefs.GetFloat("count_heals");
		}else{
			count_heals = 0;
		}
		//счетчик потраченных покемболов
		if(PlayerPrefs.HasKey("count_balls") == true){
			count_balls = PlayerPrefs.GetFloat("count_balls");
		}else{
			count_balls = 0;
		}
		//---------------------
		poket_ball_spawn_active = true; // активируем появление покебольюлов
		poket_ball_of_win_npc = false; //покемоны при победе отключены
		cat_active = true; //кот активен
		menu_collection = false; //меню выключено
		Menu.SetActive(false); //меню
		help_panel_eng.SetActive(false); // правила ENG
		help_panel_rus.SetActive(false); // правила RUS
		// Clears the animal outcome flags so no escape, kill or heal message is left over from an
		// earlier session.
		cat_script.escape_end = false; // животное сбежало
		cat_script.death_time = 0f;//животному некогда умирать
		cat_script.healed_time = 0f;//животному некогда лечиться
		// The integer overload excludes the maximum, so the first spawn comes after 30..54
		// seconds.
		timein = Random.Range(30, 55); //таймер появления животного
		time_wave += 5f; //таймер появления животных
		panel_end_game.SetActive (false); //весь экран финиша игры
		message_off = false; // онлайн сообщения выключены
		//----жизня---
		if(PlayerPrefs.HasKey("hp_player") == true){
			hp_player = PlayerPrefs.GetFloat("hp_player");
		}else{
			hp_player = 100;
		}
		// Denominator for the health bar, so 100 health fills it.
		start_hp_player = 100;
		hp_on_end_music = true;
		hp_hit_timer = 0;
		hp_up_timer = 0;
		//----отключаим сообщения в центре экрана
		center_message_hp.enabled = false;
		center_message_redballs.enabled = false;
		center_message_greenballs.enabled = false;
	}
	// Update is called once per frame
	void Update () {
		//----жизня---
		if(poketball_kill >= 99f){
			poketball_kill = 99f;
		}
		if(poketball_kill <= 0f){
			poketball_kill = 0f;
		}
		if(poketball_heal >= 99f){
			poketball_heal = 99f;
		}
		if(poketball_heal<= 0f){
			poketball_heal = 0f;
		}
		if(hp_player >= 100f){
			hp_player = 100f;
		}
		if(hp_player <= 0f){
			hp_player = 0f;
		}
		//жизненная полоска
		float hplineref = (hp_player/start_hp_player);
		hp_line.transform.localScale = new Vector3(Mathf.Clamp(hplineref,0,1f),1,1);
	//---------полоска урона и жизни
		if(hp_hit_timer >= 0f){
			hp_hit_timer -= Time.deltaTime;
			hp_hit = false;
		}
		//---
		//---------полоска жизни---------
		if( cat_active == true & hp_player <= 99f){
			hp_up_timer += Time.deltaTime;
			if(hp_up_timer >= 5f){
				hp_player += Random.Range(1, 3);
				PlayerPrefs.SetFloat("hp_player", hp_player);
				hp_up_timer = 0f;
			}
		}
		//---урон уменьшает здоровье
		if(hp_hit == true & hp_hit_timer <= 0){
			// A landed hit removes 5..19 health, saves the result and plays the attack sound. It
			// then adds 2 seconds to the timer, so the next hit waits about two seconds.
			hp_player -= Random.Range(5, 20);
			PlayerPrefs.SetFloat("hp_player", hp_player);
			this.gameObject.audio.clip = attack_and_death;
			this.gameObject.audio.Play();
			hp_hit_timer += 2f;
		}
		//-----если вы погибли
		if(Mathf.Clamp(hp_player, 0f, 100f) <= 0){
			message_off = false;
			panel_end_game.SetActive(true);
			end_game.game_over = true; // закончили игру
			if(hp_on_end_music == true){
				this.gameObject.audio.clip = end_music;
				this.gameObject.audio.Play();
				hp_on_end_music = false;
			}
		}
//========
		if (infected >= 100f) {
			infected = 100f;
		}
		if (infected <= 0f) {
			infected = 0f;
		}
		if(cat_active == true){
			infected_timer -= Time.deltaTime;
			if(infected_timer <= 0){
				infected += Random.Range(1, 2);
				PlayerPrefs.SetFloat("infected", infected);
				infected_timer += Random.Range(12, 27);
			}
		}
		// Infection at 100 is a loss, handled the same way as death but also stopping the search.
		if(infected >= 100f){
			message_off = false;
			cat_active = false;
			panel_end_game.SetActive(true);
			end_game.game_over = true; // закончили игру
			if(hp_on_end_music == true){
				this.gameObject.audio.clip = end_music;
				this.gameObject.audio.Play();
				hp_on_end_music = false;
			}
		}
		// Infection at 0 is a win: it sets end_game.game_win and plays the victory music once.
		if(infected <= 0f){
			message_off = false;
			cat_active = false;
			panel_end_game.SetActive(true);
			end_game.game_win = true;
			if(hp_on_end_music == true){
				this.gameObject.audio.clip = win_music;
				this.gameObject.audio.Play();
				hp_on_end_music = false;
			}
		}
//----создания покемоболов-------
		if(poket_ball_of_win_npc == true){
			if(hp_player <= 19){
				Instantiate(pballs[3], cat_position_of_dead, Quaternion.Euler(0, 0, 0));
			}
			if(hp_player >= 80){
				Instantiate(pballs[Random.Range(1, 3)], cat_position_of_dead, Quaternion.Euler(0, 0, 0));
			}
			if(hp_player <= 79 & hp_player >= 20){
				Instantiate(pballs[Random.Range(1, pballs.Length)], cat_position_of_dead, Quaternion.Euler(0, 0, 0));
			}
			poket_ball_of_win_npc = false;
		}
//----------------------
		if(cat_active == true){ 
			timein -= Time.deltaTime;
			time_wave -= Time.deltaTime;
			// A ball drop happens only when a radar ping rolls ball_drop_roll to exactly 7. Far
			// pings roll 0..8 (1 in 9), near ones 0..11 (1 in 12) and close ones 0..19 (1 in 20).
			// After a drop, the roll is redone to 0..99 and poket_ball_spawn_active is cleared, so
			// only one ball drops per activation.
			if (ball_drop_roll == 7 & poket_ball_spawn_active == true) {
				if(hp_player >= 85){
					Instantiate(pballs[Random.Range(1,3)], new Vector3(Random.Range(-2.3f, 2.3f),Random.Range(-2f, 3.3f),1f), Quaternion.Euler(0, 0, 0));
				}else{
					Instantiate(pballs[Random.Range(1,pballs.Length)], new Vector3(Random.Range(-2.3f, 2.3f),Random.Range(-2f, 3.3f),1f), Quaternion.Euler(0, 0, 0));
				}
				ball_drop_roll = Random.Range(0,100);
				poket_ball_spawn_active = false;
			}
//=========сигналы радара
	if(time_wave <= 0 & timein >= 20){
		GameObject radar_pulse = (GameObject)Instantiate(radar_effect, new Vector3(0, 0, 0),  Quaternion.Euler (270, 0, 0));
		radar_pulse.transform.parent = radar_line.transform;
		radar_pulse.transform.localPosition = new Vector3(0f, 0.6f, 0f);
		ball_drop_roll = Random.Range(0, 9);
		this.gameObject.audio.clip = ping;
		this.gameObject.audio.Play();
		cat_script.escape_end = false; // животное сбежало
		cat_script.death_time = 0f;//животное уничтожено
		cat_script.healed_time = 0f;//животное вылечно
		message_off = true; // онлайн сообщения включены
		daleko = true;
		sredne = false;
		blizko = false;
		nashel = false;
		time_wave += Random.Range(5, 20);
	}
			// Near tier: it fires only when timein is below 20, since the far block would
			// otherwise have run first. Pings come every 3 seconds, and each one pushes the spawn
			// back by 0..7 seconds.
			if(time_wave <= 0 & timein >= 11 & time_wave <= 19){
				GameObject radar_pulse = (GameObject)Instantiate(radar_effect, new Vector3(0, 0, 0),  Quaternion.Euler (270, 0, 0));
				radar_pulse.transform.parent = radar_line.transform;
				radar_pulse.transform.localPosition = new Vector3(0f, 0.6f, 0f);
				ball_drop_roll = Random.Range(0, 12);
				this.gameObject.audio.clip = ping;
				this.gameObject.audio.Play();
				message_off = true; // онлайн сообщения включены
				daleko = false;
				sredne = true;
				blizko = false;
				nashel = false;
				timein += Random.Range(0, 8);
				time_wave += 3f;
			}
			// Close tier: this covers timein from 1 to below 11, with a ping every second that
			// adds 0 or 1 second. For example, starting at 25, far pings come until timein drops
			// under 20, then near and close pings follow, with no pings under 1 until the spawn at
			// 0.
			if(time_wave <= 0 & timein >= 1 & time_wave <= 10){
				GameObject radar_pulse = (GameObject)Instantiate(radar_effect, new Vector3(0, 0, 0),  Quaternion.Euler (270, 0, 0));
				radar_pulse.transform.parent = radar_line.transform;
				radar_pulse.transform.localPosition = new Vector3(0f, 0.6f, 0f);
				ball_drop_roll = Random.Range(0, 20);
				this.gameObject.audio.clip = ping;
				this.gameObject.audio.Play();
				message_off = true; // онлайн сообщения включены
				daleko = false;
				sredne = false;
				blizko = true;
				nashel = false;
				timein += Random.Range(0, 2);
				time_wave += 1f;
			}
	}
//---как только животное появляется
		if(timein <= 0 & cat_active == true){
			if(poketball_kill >= 3f || poketball_heal >= 3f){
				n = Random.Range (1, cats.Length);
				PlayerPrefs.SetFloat("cat_find", n);
				currect_cat = cats [n];
				Instantiate(currect_cat, new Vector3(0, 0, 0.5f), Quaternion.identity); //спавн кота
				message_off = true; // онлайн сообщения включены
				daleko = false;
				sredne = false;
				blizko = false;
				nashel = true;
				// After a spawn, the next animal is due in 30..89 seconds. Clearing cat_active
				// then freezes every countdown until it is set true again.
				timein = Random.Range(30, 90);
				time_wave += 10f;
				//-------
				cat_active = false;
				//-------------------
			}else{
				timein += Random.Range(2, 15);
			}
		}
		//МЕНЮ----------
		if(menu_collection == false){
			if(language_nomber == 1){
				text_main_infected.text = "Заражение: " + Mathf.Clamp(infected, 0,100) + "%";
			}else{
				text_main_infected.text = "Infected: " + Mathf.Clamp(infected, 0,100) + "%";
			}
			//текст шаров
			if (ball_script.return_ball_hit == false 
			    & ball_script.return_ball_miss == false 
			    & ball_script.ball_killer == true) {
				text_amount_balls.text = "x " + poketball_kill;
			}
			if (ball_script.return_ball_hit == false 
			    & ball_script.return_ball_miss == false 
			    & ball_script.ball_healer == true) {
				text_amount_balls.text = "x " + poketball_heal;
			}
			if (ball_script.return_ball_hit == true || ball_script.return_ball_miss == true) {
				text_amount_balls.text = string.Empty;
			}
//ENG-RUS
			if(PlayerPrefs.HasKey("language")){
				language_nomber = PlayerPrefs.GetFloat("language");
			}
			// These checks all write to the same text in sequence, so the last match wins. The
			// outcome messages override hit or miss, which override the attack warning, which
			// overrides the radar hints.
			if(daleko == true & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Продолжайте искать...";
				}else{
					text_now.text = "Keep search...";
				}
			}
			if(sredne == true & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Животное где-то рядом...";
				}else{
					text_now.text = "Animal is somewhere near...";
				}
			}
			if(blizko == true & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Животное совсем близко...";
				}else{
					text_now.text = "Animal just near...";
				}
			}
			if(nashel == true & cat_script.agression == false & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Вы встретили животное";
				}else{
					text_now.text = "You met the animal";
				}
			}
			if(cat_script.agression == true & ball_script.return_ball_miss == false 
			   & ball_script.return_ball_hit == false
			   & daleko == false & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Животное атакует вас! Вылечите её или уничтожьте";
				}else{
					text_now.text = "Animal is attacking you! Heal or destroy her.";
				}
			}
			if(ball_script.return_ball_miss == true & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Ты промахнулся";
				}else{
					text_now.text = "You missed";
				}
			}
			if(ball_script.return_ball_hit == true & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Ты попал";
				}else{
					text_now.text = "You hit";
				}
			}
			if (message_off == false) {
				text_now.text = string.Empty;
			}
			// The escape message appears only when the animal was not healed. The percentage is
			// read from the "bitten_npc" key, written outside this script.
			if(cat_script.escape_end == true & cat_script.healed_time <= 0 & daleko == false & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Животное сбежало и покусало других. Заражение возросло на " + (PlayerPrefs.GetFloat("bitten_npc")) + "%";
				}else{
					text_now.text = "Animal escaped and bitten the others. Infection increased by " + (PlayerPrefs.GetFloat("bitten_npc")) + "%";
				}
			}
			// The kill and heal messages both read the percentage from the "death_npc" key.
			if(cat_script.death_time >= 1f & daleko == false & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Ты уничтожил животное. Заражение снизилось на " + (PlayerPrefs.GetFloat("death_npc")) + "%";
				}else{
					text_now.text = "You destroyed the animal. Infection decreased by " + (PlayerPrefs.GetFloat("death_npc")) + "%";
				}
			}
			if(cat_script.healed_time >= 1f & daleko == false & message_off == true){
				if(language_nomber == 1){
					text_now.text = "Ты вылечил животное. Заражение снизилось на " + (PlayerPrefs.GetFloat("death_npc")) + "%";
				}else{
					text_now.text = "You healed the animal. Infection decreased by " + (PlayerPrefs.GetFloat("death_npc")) + "%";
				}
			}
//------сообщения о малом количестве здоровья или покебольюлов--------
			if(hp_player <= 20 & hp_player >= 0.5 & message_off == true){
				if(language_nomber == 1){
					center_message_hp.enabled = true;
					center_message_hp.text ="Мало здоровья";
				}else{
					center_message_hp.enabled = true;
					center_message_hp.text = "Low health";
				}
			}else{
				center_message_hp.enabled = false;
			}
			// The empty-ball warnings need 21 health or more, so they never appear alongside the
			// low-health warning.
			if(hp_player >= 21 & ball_script.ball_killer == true & poketball_kill <= 0 & message_off == true){
				if(language_nomber == 1){
					center_message_redballs.enabled = true;
					center_message_redballs.text = "Кончились красные шары";
				}else{
					center_message_redballs.enabled = true;
					center_message_redballs.text = "No red balls";
				}
			}else{
				center_message_redballs.enabled = false;
			}
			if(hp_player >= 21 & ball_script.ball_healer == true & poketball_heal <= 0 & message_off == true){
				if(language_nomber == 1){
					center_message_greenballs.enabled = true;
					center_message_greenballs.text = "Кончились зеленые шары";
				}else{
					center_message_greenballs.enabled = true;
					center_message_greenballs.text = "No green balls";
				}
			}else{
				center_message_greenballs.enabled = false;
			}
		}
		//**************меню
		if (menu_collection == true){
			// Setting timeScale to 0 freezes deltaTime-based timers, but Update still runs, so the
			// menu text keeps refreshing while paused.
			Time.timeScale = 0;
			Menu.SetActive(true);
			if(language_nomber == 1){
				text_menu_name.text = "Меню";
				text_menu_statistic.text = "Статистика";
				text_menu_infected.text = "Всего зараженных: " + Mathf.Clamp(infected, 0,100) + "%";
				text_menu_killed.text = "Уничтоженно животных: " + count_kills;
				text_menu_healed.text = "Вылечено животных: " + count_heals;
				text_menu_outball.text = "Потрачено шаров: " + count_balls;
				text_menu_private_policy.text = "Политика конфеденциальности";
			}else{
				text_menu_name.text = "Menu";
				text_menu_statistic.text = "Statistic";
				text_menu_infected.text = "Total infected: " + Mathf.Clamp(infected, 0,100) + "%";
				text_menu_killed.text = "Animals killed :" + count_kills;
				text_menu_healed.text = "Healed animals: " + count_heals;
				text_menu_outball.text = "Used balls: " + count_balls;
				text_menu_private_policy.text = "Private Policy";
			}
		//Статус игрока
		if(count_heals <= 0 & count_kills <= 0){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Новичок";
				}else{
					text_menu_status.text = "Your status: Beginner";
				}
		}
			if(count_kills/count_heals >= 0.6f & count_heals/count_kills >= 0.6f){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Справедливый";
				}else{
					text_menu_status.text = "Your status: Equitable";
				}
			}
			if(count_kills/count_heals <= 0.6f & count_heals >= 0){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Милосердный";
				}else{
					text_menu_status.text = "Your status: Merciful";
				}
			}
			if(count_kills/count_heals <= 0.4f & count_heals >= 6){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Благодеятель";
				}else{
					text_menu_status.text = "Your status: Benefactor";
				}
			}
			if(count_kills/count_heals <= 0.2f & count_heals >= 12){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Целитель";
				}else{
					text_menu_status.text = "Your status: Best healer";
				}
			}
			//-------------
			if(count_heals/count_kills <= 0.6f & count_kills >= 0){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Жестокий";
				}else{
					text_menu_status.text = "Your status: Brutal";
				}
			}
			if(count_heals/count_kills <= 0.4f & count_kills >= 5){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Безжалостный";
				}else{
					text_menu_status.text = "Your status: Ruthless";
				}
			}
			if(count_heals/count_kills <= 0.2f & count_kills >= 12){
				if(language_nomber == 1){
					text_menu_status.text = "Ваш статус: Убийца";
				}else{
					text_menu_status.text = "Your status: Killer";
				}
			}
			//правила
			if(language_nomber == 1){
				img_menu_rus.GetComponent<Image>().enabled = true;
				img_menu_eng.GetComponent<Image>().enabled = false;
				button_buy_rus.SetActive(true);
				button_buy_eng.SetActive(false);
			}else{
				img_menu_rus.GetComponent<Image>().enabled = false;
				img_menu_eng.GetComponent<Image>().enabled = true;
				button_buy_rus.SetActive(false);
				button_buy_eng.SetActive(true);
			}
			//Текст количества покемболов
			text_menu_redball.text = "x " + poketball_kill;
			text_menu_greenball.text = "x " + poketball_heal;
		}else{
			Menu.SetActive(false);
		}
	}
//=========================================МЕНЮ
	public void button_menu_language(){
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play();
		reclam_randomizer = Random.Range (1, 5);
		if(language_nomber == 1){
			PlayerPrefs.SetFloat("language", 0);
			language_nomber = 0;
			if(reclam_randomizer == 2){
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		}else{
			PlayerPrefs.SetFloat("language", 1);
			language_nomber = 1;
			if(reclam_randomizer == 3){
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		}
	}

	/// <summary>
	/// A reward video is offered only when the zone has one ready. Any reward arrives later through
	/// UpdateCurrencyText.
	/// </summary>
	public void button_menu_adcolony(){
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play();
		if(AdColony.IsVideoAvailable(zoneId)){
			AdColony.OfferV4VC(true, zoneId);
		}
	}


	/// <summary>
	/// Restores normal time after the menu's pause and closes the menu on the next Update.
	/// </summary>
	public void button_menu_back(){
		Time.timeScale = 1;
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play();
		menu_collection = false;
		reclam_randomizer = Random.Range (1, 2);
		if(reclam_randomizer == 2){
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}
	}

	/// <summary>
	/// Opens the help panel for the current language, with a one-in-four chance of an ad.
	/// </summary>
	public void button_menu_help(){
				this.gameObject.audio.clip = click;
				this.gameObject.audio.Play();
				reclam_randomizer = Random.Range (1, 5);
				if (language_nomber == 1) {
						help_panel_rus.SetActive (true);
						if(reclam_randomizer == 4){
					AdmobVNTIS_Interstitial._showInterstitialImmediately();
				}
				} else {
						help_panel_eng.SetActive (true);
						if(reclam_randomizer == 2){
					AdmobVNTIS_Interstitial._showInterstitialImmediately();
				}
				}
		
	}
	/// <summary>
	/// Hides both help panels, since only one of them can be open.
	/// </summary>
	public void button_menu_help_exit(){
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play();
		help_panel_eng.SetActive(false);
		help_panel_rus.SetActive(false);
		reclam_randomizer = Random.Range (1, 5);
		if(reclam_randomizer == 3){
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}
	}
	/// <summary>
	/// Opens the privacy policy page in the device's browser.
	/// </summary>
	public void button_menu_private_policy(){
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play();
		Application.OpenURL("https://privacy-policy.example/document/pub");
	}
	//КНОПКИ ШАРОВ МЕНЮ
	public void button_menu_redballs(){
				reclam_randomizer = Random.Range (1, 5);
				if (poketball_heal >= 2) {
						poketball_kill ++;
						poketball_heal -= 2;
						PlayerPrefs.SetFloat ("poketballs_kill", poketball_kill);
						PlayerPrefs.SetFloat ("poketballs_heal", poketball_heal);
						this.gameObject.audio.clip = click;
						this.gameObject.audio.Play ();
						if (reclam_randomizer == 3) {
								AdmobVNTIS_Interstitial._showInterstitialImmediately ();
						}
				} else {
						this.gameObject.audio.clip = none;
						this.gameObject.audio.Play ();
						if (reclam_randomizer == 3) {
								AdmobVNTIS_Interstitial._showInterstitialImmediately ();
						}
				}
	}
	/// <summary>
	/// The reverse trade: two red balls become one green, with the same ad chance.
	/// </summary>
	public void button_menu_greenballs(){
		reclam_randomizer = Random.Range (1, 5);
		if(poketball_kill >= 2){
			poketball_heal ++;
			poketball_kill -= 2;
			PlayerPrefs.SetFloat("poketballs_kill", poketball_kill);
			PlayerPrefs.SetFloat("poketballs_heal", poketball_heal);
			this.gameObject.audio.clip = click;
			this.gameObject.audio.Play();
			if(reclam_randomizer == 3){
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		}else{
			this.gameObject.audio.clip = none;
			this.gameObject.audio.Play();
			if(reclam_randomizer == 3){
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		}
	}
//	******adcolony*******
	public void ConfigureZoneString() {
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneId = "YOUR_ADCOLONY_ZONE_ID";
	}
//--------
	public void OnAdAvailabilityChange(bool available, string zoneIdChanged) {
		if (available && zoneId == zoneIdChanged) {
		}
	}
//--------
	public void UpdateCurrencyText(bool success, string currencyName, int currencyAwarded) {
		poketball_kill += currencyAwarded;
		poketball_heal += currencyAwarded;
	}
	
	/// <summary>
	/// Only sets the menu flag, and only when intro.start_intro is false. Update then shows the
	/// menu and pauses time.
	/// </summary>
	public void button_menu(){
		this.gameObject.audio.clip = click;
		this.gameObject.audio.Play ();
		if(intro.start_intro == false){
			menu_collection = true;
		}
	}

	void callThisMethodWhenAdOpened(){}
}
