/*
 * Fades in an end-of-round screen once another script sets the static game_over or game_win flag,
 * then freezes time and shows the restart, exit and rate buttons. While a flag is set, each fixed
 * step hides the ball and raises the background alpha by 0.2 per second. It also shows Russian
 * text when the saved "language" value is 1 and English otherwise, and fades in the two messages.
 * Once the background is opaque, saved preferences are wiped except the language, Time.timeScale
 * goes to 0 and the buttons appear. The button handlers play a click through the main camera's
 * audio source and then reload the level, quit, or open a store link.
 */
using UnityEngine;
using UnityEngine.UI;

public class end_game : MonoBehaviour {

    public GameObject maincamera;
    public GameObject pocket_ball;
    public GameObject final_buttons;
    public Text message_you_dead;
    public Text message_end_game;
    public Text message_rate;
    public Text text_restart;
    public Text text_exit;
    public AudioClip click;
    /// <summary>
    /// Static so that any script can end the round; Start clears both flags, so they begin false on
    /// every scene load, including a restart.
    /// </summary>
    public static bool game_over;
    public static bool game_win;
    /// <summary>
    /// These minimums are not assigned anywhere in the class, so each fade starts from an alpha of
    /// 0.
    /// </summary>
    private float back_minAlpha;
    private float messdead_minAlpha;
    private float messend_minAlpha;

    private float back_alpha;
    private float back_maxAlpha = 1;
    private float messdead_alpha;
    private float messend_alpha;
    private Color back_color;
    private Color messdead_color;
    private Color messend_color;
    /// <summary>
    /// Keeps its default of 0 when no "language" key is saved, which selects the English branch.
    /// </summary>
    private float language_nomber;

    // Use this for initialization
    void Start () {
        game_over = false;
        game_win = false;
        final_buttons.SetActive(false);
        back_alpha = back_minAlpha;
        messdead_alpha = messdead_minAlpha;
        messend_alpha = messend_minAlpha;
        back_color = GetComponent<Image>().color;
        messdead_color = message_you_dead.GetComponent<Text>().color;
        messend_color = message_end_game.GetComponent<Text>().color;
    }

    //при ожидании обновления кадра
    void FixedUpdate()
    {
        //вывод экрана поражения
        if (game_over)
        {
            pocket_ball.SetActive(false);
            //появление экрана
            back_alpha = back_alpha + 0.2f * Time.deltaTime;


            //выбор языка
            if (PlayerPrefs.HasKey("language"))
            {
                language_nomber = PlayerPrefs.GetFloat("language");
            }

            // Exact float comparison: only a stored value of 1 gives Russian; any other value,
            // such as 0 or 2, gives English.
            if (language_nomber == 1)
            {
                //русский тест
                if (giroscope.hp_player <= 0)
                {
                    message_you_dead.text = "Тебя убили";
                }
                // Checked after the health test, so when the player is dead and infection is also
                // at 100 or more, the infection message replaces the death message.
                if (giroscope.infected >= 100)
                {
                    message_you_dead.text = "Все животные заражены";
                }
                message_end_game.text = "Ты проиграл";
                text_restart.text = "Заново";
                text_exit.text = "Выход";
                message_rate.text = "Напиши свое мнение об игре";
            }
            else
            {
                //английский текст
                if (giroscope.hp_player <= 0)
                {
                    message_you_dead.text = "You Dead";
                }
                if (giroscope.infected >= 100)
                {
                    message_you_dead.text = "All animals are infected";
                }
                message_end_game.text = "You Lose";
                text_restart.text = "Restart";
                text_exit.text = "Exit";
                message_rate.text = "Write your review about the game";
            }

            //появление текста 1
             messdead_alpha = messdead_alpha + 0.7f * Time.deltaTime;
            
            // Worked example: the background gains 0.2 alpha per second, so it reaches 0.4 after
            // about 2 seconds and the second message starts fading in at 0.5 per second; the
            // background becomes fully opaque after about 5 seconds.
            if (back_alpha >= back_maxAlpha * 0.4f)
            {
            //появление текста 2
                    messend_alpha = messend_alpha + 0.5f * Time.deltaTime;
            }

            if (back_alpha >= back_maxAlpha)
            {
                // All saved progress is erased when the screen finishes fading; the language choice
                // (read above) is saved again.
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetFloat("language", language_nomber);
                // With timeScale at 0 Unity stops calling FixedUpdate, so the fade stops here and
                // the buttons stay on screen.
                Time.timeScale = 0; //остановка времмени для показа кнопок выбора

                //появление кнопок
                final_buttons.SetActive(true);
            }

            GetComponent<Image>().color = new Color(0, 0, 0, back_alpha);
            message_you_dead.GetComponent<Text>().color = new Color(1, 1, 1, messdead_alpha);
            message_end_game.GetComponent<Text>().color = new Color(1, 1, 1, messend_alpha);
        }
        //вывод экрана победы
        if (game_win)
        {

            // The win screen uses dark text on a white background, the reverse of the loss screen,
            // so the rate prompt is also forced to opaque black.
            pocket_ball.SetActive(false);
            //появление экрана
            back_alpha = back_alpha + 0.2f * Time.deltaTime;

            message_rate.GetComponent<Text>().color = new Color(0, 0, 0, 1);

            //выбор языка
            if (PlayerPrefs.HasKey("language"))
            {
                language_nomber = PlayerPrefs.GetFloat("language");
            }

            if (language_nomber == 1)
            {
                //русский тест
                message_you_dead.text = "Ты победил!";
                message_end_game.text = "Поздравляем!";
                text_restart.text = "Заново";
                text_exit.text = "Выход";
                message_rate.text = "Напиши свое мнение об игре";
            }
            else
            {
                //английский текст
                message_you_dead.text = "You win!";
                message_end_game.text = "Congratulations!";
                text_restart.text = "Restart";
                text_exit.text = "Exit";
                message_rate.text = "Write your review about the game";
            }

            //появление текста 1
            messdead_alpha = messdead_alpha + 0.7f * Time.deltaTime;

            if (back_alpha >= back_maxAlpha * 0.4f)
            {
                //появление текста 2
                messend_alpha = messend_alpha + 0.5f * Time.deltaTime;
            }

            if (back_alpha >= back_maxAlpha)
            {
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetFloat("language", language_nomber);
                Time.timeScale = 0; //остановка времмени для показа кнопок выбора

                //появление кнопок
                final_buttons.SetActive(true);
            }

            GetComponent<Image>().color = new Color(1, 1, 1, back_alpha);
            message_you_dead.GetComponent<Text>().color = new Color(0, 0, 0, messdead_alpha);
            message_end_game.GetComponent<Text>().color = new Color(0, 0, 0, messend_alpha);
        }
    }

    //действие кнопки restart
    public void button_restart()
    {
        // timeScale is global and survives a scene load, so without this line the reloaded level
        // would stay frozen.
        Time.timeScale = 1; //восстановление нормального времени
        maincamera.audio.clip = click;
        maincamera.audio.Play();
        //перезагрузка уровня
        Application.LoadLevel (Application.loadedLevel);
    }
    //действие кнопки exit
    public void button_exit()
    {
        Time.timeScale = 1; //восстановление нормального времени
        maincamera.audio.clip = click;
        maincamera.audio.Play();
        Application.Quit();//выход из приложения
    }

    /// <summary>
    /// Unlike the other two buttons it leaves timeScale at 0, so the game stays paused behind the
    /// end screen while the link opens.
    /// </summary>
    public void button_rate()
    {
        maincamera.audio.clip = click;
        maincamera.audio.Play();
        Application.OpenURL("market://details?id=com.example.sample_app");
    }
}
