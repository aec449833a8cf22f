/*
 * Shows a one-time intro panel in Russian or English and pauses the game until the player presses
 * start. Start settles the language and sets the static start_intro flag from whether the "intro"
 * key is saved. While that flag is set, Update keeps the panel active, holds time at zero and
 * refills its texts every frame. button_start resumes time, saves the "intro" key and hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class intro : MonoBehaviour {
	
	public GameObject maincamera;
	public AudioClip click;
	public static bool start_intro;
	private float language_nomber;
	public GameObject intro_canvas;
	public Text text_welcome, text_center;
	
	void Start () {
		// The system language is only the default: a language already chosen and saved stays.
		if (PlayerPrefs.HasKey("language")) {
			language_nomber = PlayerPrefs.GetFloat("language");
		}else if (Application.systemLanguage == SystemLanguage.Russian) {
			language_nomber = 1.0f;
			PlayerPrefs.SetFloat("language", 1.0f);
		}else{
			language_nomber = 0.0f;
			PlayerPrefs.SetFloat("language", 0.0f);
		}
		if (PlayerPrefs.HasKey("intro")) {
			start_intro = false;
		}else{
			start_intro = true;
		}
	}
	

	void Update () {
		if (start_intro == true) {
			intro_canvas.SetActive (true);
			Time.timeScale = 0.0f;
			// Reading the saved value every frame means a language saved while the panel is open
			// shows on the next frame.
			if(PlayerPrefs.HasKey("language")){
				language_nomber = PlayerPrefs.GetFloat("language");
			}
			// Any stored value other than 1 falls back to English.
			if (language_nomber == 1.0f) {
				text_welcome.text = "Добро пожаловать в игру Pocket Animals GO!";
				text_center.text = "Тебе необходимо предотвратить заражение. Используй радар, чтобы найти зараженных животных в реальном мире. Ты можешь попытаться вылечить их или уничтожить, при помощи соответствующих шаров. Будь осторожен, зараженные животные могут атаковать тебя! Тсс... кажется радар кого-то заметил...";
			}else{
				text_welcome.text = "Welcome to the game Pocket Animals GO!";
				text_center.text = "You need to prevent infection. Use the radar to find infected animals in the real world. You can try to healing them or destroy them, using the appropriate balls. Be careful, infected animals can attack you! Shh... it seems the radar someone noticed...";	
			}
		}
	}
	
	public void button_start(){
		Time.timeScale = 1.0f;
		giroscope.timein = 9.0f;
		// Later launches check only whether this key exists, not its value.
		PlayerPrefs.SetFloat("intro", 1.0f);
		maincamera.audio.clip = click;
		maincamera.audio.Play ();
		intro_canvas.SetActive (false);
		start_intro = false;
	}
	
}
