using UnityEngine;

public class explosion_with_sound : MonoBehaviour {

    GameObject maincamera;
    public AudioClip healed_sound;
    public float time_to_destroy;
	// Use this for initialization
	void Start () {
        // Needs an object named Main Camera with an AudioSource; the sound replaces whatever clip
        // that source was playing.
        maincamera = GameObject.Find("Main Camera");
        //воспроизведение звука при выздоровлении
        maincamera.audio.clip = healed_sound;
        maincamera.audio.Play();
        // Lifetime comes from the inspector value.
        Invoke("Destroystart", time_to_destroy);
	}
	
	void Destroystart()
	{
		//уничтожение объекта
        Destroy(this.gameObject);
	}
}
