using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one animal: tilt from the accelerometer, random repositioning, lunge attacks, escape,
/// death and healing, all through static flags shared with other scripts.
/// </summary>
public class cat_script : MonoBehaviour {

    //гироскоп
    public float gyrox;
    public float pos_x;
    public float pos_y;
    public float pos_z;
    public float turn_time;
    public float save_gyrox;
	public float save_gyroy;
    public Vector3 accel;
    //объекты из префабов
    public GameObject cat;
    public GameObject explosion;
    public GameObject healing;
    public GameObject battle_sound;
    public GameObject pocketball;
    //для атаки
    public static bool agression;
    public bool turn;
    public bool attack;
    bool attack_1;
    bool attack_2;
    bool attack_3;
    bool attack_blood;
    //текстура эффекта получениия урона
    public Texture2D attack_blood_texture;
    //для побега
    public static bool escape;
    public static bool escape_end;
    bool escape_random;
    bool on_effect_healing;
    public float escape_time; 
    public float escape_right_left;
    //для цвета при агрессии
    public Material calm_cat;
    public Material blood_cat;
    //уменьшение ХП
    bool hpchange;
    //смерть
    bool mydeath;
    bool myhealed;
    public static float death_time;
    public static float healed_time;
    //текст здоровья
    public Image img_fon;
    public Image img;
    public float HP;
    private float bitten_infected;
    private float dead_or_healed_infected;
    private float startHP;

    // Use this for initialization
    void Start()
    {
		//вывод из скрипта животного со стартом воспроизведения анимации 
        cat.GetComponent<Animation>().enabled = true;
		//установка спокойного материала
        cat.renderer.material = calm_cat;
        cat.renderer.material.color = Color.white; //перевод из черного в белый
		//вывод из скрипта UI объекта и индикатора здоровья
        img_fon.enabled = true;
        img.enabled = true;
		//сброс булевых переменных в начальное состояние
        on_effect_healing = false;
		hpchange = false;
        mydeath = false;
        agression = false;
        attack = false;
        escape = false;
        escape_end = false;
		//добавление случайности бегству
		escape_random = true;
        //начало игры со спокойного состояния
        battle_music.music_enable = true;

        //управление по времени агрессии и бегства
        escape_time = Random.Range(12, 40);
        bitten_infected = Random.Range(4, 10);
        dead_or_healed_infected = Random.Range(10, 15);
        // Stored so other scenes or scripts can read this animal's infection amounts.
        PlayerPrefs.SetFloat("bitten_npc", bitten_infected);
        PlayerPrefs.SetFloat("death_npc", dead_or_healed_infected);
        pos_z = 5;
        HP = 3;
        pocketball = GameObject.Find("Pocket ball");
    }

    void Awake()
    {
        // Awake runs before Start, so startHP holds the inspector value, not the 3 set in Start;
        // the health bar scale divides by it.
        startHP = HP;
    }
  

    // перед обновлением кадра 
    void Update()
    {

        ball_script myball = pocketball.GetComponent<ball_script>();

        //нападение  с увеличением времени бегства
        if (myball.move_ball_hit && !agression)
        {
            // Only the first hit while calm extends the escape timer, by 1 to 4 whole seconds (int
            // Range excludes the upper bound).
            escape_time = escape_time + Random.Range(1, 5);
            agression = true;

        }

        //чтение гироскопа
        accel = -Input.acceleration;
        gyrox = accel.x;

        //крен
        if (!mydeath)
        {
            // The tilt maps acceleration x of -1..1 to a roll of 90..-90 degrees; it stops once
            // dying so the death pose stays at 90.
            gameObject.transform.localRotation = Quaternion.Euler(0, 0, gyrox * -90);
        }

        //позиция животного
        gameObject.transform.localPosition = new Vector3(pos_x, pos_y, pos_z);


        //вывод из агрессии и бегство по времени
        escape_time = escape_time - Time.deltaTime;
        // Escape waits until the animal is back at depth 5, so it never flees mid-lunge.
        if (escape_time <= 0 && pos_z >= 5f)
        {
            escape = true;
        }

        //вывод из агрессии и бегство по смерти игрока
        if (giroscope.hp_player <= 0 && pos_z >= 5f)
        {
            escape = true;
        }
        //вывод из агрессии и бегство у покеболов
        // Like the checks above it waits for depth 5, and also for the last ball to land without
        // killing the animal.
        if (giroscope.poketball_heal <= 0 && giroscope.poketball_kill <= 0 && pos_z >= 5f && !hpchange && !mydeath)
        {
         escape = true;
        }
        // ждем окончания отсчета 
        if (!escape && !attack)
        {
            turn_time = turn_time - Time.deltaTime;
        }
        if (turn_time <= 0)
        {
            turn = true;
        }

        //строка состояния с условиями
        float scaleHP = HP / startHP;
        // Example: HP 2 of startHP 3 gives a bar 0.67 wide; clamping keeps overheal or negative HP
        // inside 0..1.
        img.transform.localScale = new Vector3(Mathf.Clamp(scaleHP, 0f, 1f), 1, 1);
        // hpchange is set by a throw in button_npc and cleared here, so one returning ball changes
        // HP by exactly 1.
        if (ball_script.return_ball_hit && ball_script.ball_killer && hpchange)
        {
            HP--;
            hpchange = false;

        }
        if (ball_script.return_ball_hit && ball_script.ball_healer && hpchange)
        {
            HP++;
            hpchange = false;
        }
        if (HP <= 0)
        {
            mydeath = true;
        }
        // healed_time is static and grows once healing starts, so the heal starts only once; the
        // radar's far ping in giroscope sets it back to 0 before the next animal.
        if (HP >= startHP && healed_time <= 0)
        {
            myhealed = true;
            on_effect_healing = true;
        }
            //переключение на преключение или нападение
            if (agression)
        {
            //окраска в агрессивный цвет
            cat.renderer.material = blood_cat;
            cat.renderer.material.color = new Color(0.5f, 1, 0.5f, 1);
            //выбор случайного места
            if (turn && turn_time <= 0)
            {
                pos_x = Random.Range(-2.6f, 2.3f);
                pos_y = Random.Range(-1.6f, 2.1f);

                // Only spots inside this central box start a lunge; the turn timer then gets 0 to
                // 1 extra seconds plus the 0 to 2 below.
                if (pos_x >= -1.5f && pos_x <= 1.2f && pos_y >= -0.6f && pos_y <= 1.5f)
                {
                    attack = true;
                    attack_1 = true;
                    turn_time = turn_time + Random.Range(0, 2);
                    turn = false;

                }
                turn_time = turn_time + Random.Range(0, 3);
                turn = false;
            }
            //атака и проверка позиция и здоровья игрока
            if (attack)
            {
                if (attack_1)
                {
                    // Lunge forward at 20 units/s down to depth 1, then back at 10 units/s;
                    // returning to 5 ends the attack and delays escape 2 to 3 seconds.
                    pos_z = pos_z - 20 * Time.deltaTime;

                }
                if (pos_z <= 1f)
                {
                    attack_1 = false;
                    attack_2 = true;
                }
                if (attack_2)
                {
                    pos_z = pos_z + 10 * Time.deltaTime;
                    attack_3 = true;
                }
                if (pos_z >= 5f && attack_3)
                {
                    attack_1 = false;
                    attack_2 = false;
                    escape_time = escape_time + Random.Range(2, 4);
                    pos_z = 5f;
                    attack_3 = false;
                    attack = false;

                }
            }
        }
        if (escape)
        {
            turn = false;
            attack = false;

            //как бежать в лево или в право
            if (escape_random)
            {
                // Rolled once per escape; 0.5 exactly satisfies both branches below.
                escape_right_left = Random.Range(0f, 1f);
                escape_random = false;
            }
            //бегство
            if (escape_right_left >= 0.5f)
            {
                pos_x = pos_x - 3 * Time.deltaTime;
                if (pos_x <= -6)
                {
                    escape_end = true;
                    escape_random = true;
                    giroscope.infected = giroscope.infected + bitten_infected;
                    PlayerPrefs.SetFloat("infected", giroscope.infected);
                    escape = false;
                }
            }
            if (escape_right_left <= 0.5f)
            {
                pos_x = pos_x + 3 * Time.deltaTime;
                if (pos_x >= 6)
                {
                    escape_end = true;
                    escape_random = true;
                    giroscope.infected = giroscope.infected + bitten_infected;
                    PlayerPrefs.SetFloat("infected", giroscope.infected);
                    escape = false;
                }
            }
        }
        //уничтожение этого объекта
        if (escape_end)
        {
            agression = false;
            escape = false;
            giroscope.cat_active = true;
            Destroy(this.gameObject);
        }
        //смерть с эффектом взрыва 
        if (mydeath)
        {
            cat.GetComponent<Animation>().enabled = false;
            pos_z = 5f;
            turn_time = 5;
            turn = false;
            agression = false;
            attack = false;
            img_fon.enabled = false;
            img.enabled = false;
            // death_time is static and never reset here, so it also stops the battle music until
            // the radar's far ping in giroscope sets it back to 0.
            death_time = death_time + Time.deltaTime;
            gameObject.transform.localRotation = Quaternion.Euler(0, 0, 90);
            // After 1.5 seconds of lying flat, spawn the explosion, lower infection, count the
            // kill and remove the animal.
            if (death_time >= 1.5f)
            {
                 Instantiate(explosion,
                 gameObject.transform.localPosition, transform.rotation);
                
                giroscope.infected = giroscope.infected - dead_or_healed_infected;
                PlayerPrefs.SetFloat("infected", giroscope.infected);
                giroscope.count_kills += 1;
                PlayerPrefs.SetFloat("count_kills", giroscope.count_kills);
                giroscope.cat_active = true;
                giroscope.cat_position_of_dead = gameObject.transform.localPosition;
                giroscope.poket_ball_of_win_npc = true;
                 mydeath = false;

                Destroy(this.gameObject);
            }
        }
        //эффект лечения
        if (myhealed)
        {
            cat.renderer.material.color = Color.white;
            cat.GetComponent<Animation>().enabled = false;
            cat.renderer.material = calm_cat;
            
            pos_z = 5f;
            turn_time = 5;
            turn = false;
            agression = false;
            attack = false;
            img_fon.enabled = false;
            img.enabled = false;
            if (on_effect_healing)
            {

                GameObject myhealingobj;
                myhealingobj = Instantiate(healing, new Vector3(0, 0, 0), Quaternion.Euler(270, 0, 0)) as GameObject;
                myhealingobj.transform.parent = gameObject.transform;
                // Offset places the healing effect on the animal in its local space.
                myhealingobj.transform.localPosition = new Vector3(0.0316f, 0.0265f, -0.302f);
                on_effect_healing = false;
            }
            healed_time = healed_time + Time.deltaTime;
            // After one second the heal is counted and the animal is sent off through the escape
            // path.
            if (healed_time >= 1)
            {
                cat.GetComponent<Animation>().enabled = true;
                giroscope.infected = giroscope.infected - dead_or_healed_infected;
                PlayerPrefs.SetFloat("infected", giroscope.infected);
                giroscope.count_heals += 1;
                PlayerPrefs.SetFloat("count_heals", giroscope.count_heals);
                giroscope.cat_position_of_dead = gameObject.transform.localPosition;
                giroscope.poket_ball_of_win_npc = true;
                escape = true;

                myhealed = false;
            }
        }
        
    }

    public void button_npc()
    {
        ball_script ball_control = pocketball.GetComponent<ball_script>();
        // A throw is accepted only when no ball is in flight or returning and the animal is
        // neither dying nor healed.
        if (!ball_control.move_ball_miss && !ball_control.move_ball_hit && !ball_script.return_ball && 
            ball_control.return_ball_timer <= 0.1f && !mydeath && !myhealed)
        {
            if (ball_script.ball_killer && giroscope.poketball_kill >= 1)
            {
                turn_time = 1; //переход в нападение раньше

                //запуск музыки
                if (battle_music.music_enable)
                {
                    // battle_music re-enables music_enable only after it is destroyed, so at most
                    // one music object is spawned per battle.
                    Instantiate(battle_sound, new Vector3(0, 0, -10),
                           transform.rotation);
                }
                hpchange = true;
                // Spends one kill ball; the ball then flies to this animal's position.
                giroscope.poketball_kill = giroscope.poketball_kill - 1;//для тех которые умерли 
                ball_control.mousePos = gameObject.transform.localPosition;
                ball_control.move_ball_hit = true; //при нажатии на животное покаболом        


            }
            if (ball_script.ball_healer && giroscope.poketball_heal >=1)
            {
                turn_time = 1; //переход в нападение раньше

                //запуск музыки
                if (battle_music.music_enable)
                {
                    Instantiate(battle_sound, new Vector3(0, 0, -10),
                           transform.rotation);
                }
                hpchange = true;
                giroscope.poketball_heal = giroscope.poketball_heal - 1;//для тех которые умерли 
                ball_control.mousePos = gameObject.transform.localPosition;
                ball_control.move_ball_hit = true; //при нажатии на животное покаболом        
            }
        }

    }


    void OnGUI()
    {
        //эффект крови при ударе
        if (pos_z <= 1.2f)
        {

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), attack_blood_texture);
            turn = true;
            giroscope.hp_hit = true;
        }

    }

}
