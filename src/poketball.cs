/*
 * A tappable sprite that lives ten seconds, blinks during its last three seconds and then destroys
 * itself. A tap grants a random reward picked by nomber_effect, stores it in a static field on
 * giroscope, and saves it to PlayerPrefs. The tap then plays the blink clip through the main
 * camera's audio source, sets giroscope's spawn flag and destroys the sprite.
 */
using UnityEngine;

public class poketball : MonoBehaviour {
    public float nomber_effect;
    public AudioClip blink;
    private float lifetime;
    private GameObject maincamera;

	// Use this for initialization
	void Start ()
    {
        maincamera = GameObject.Find("Main Camera");
        lifetime = 10;
        GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        lifetime -= Time.deltaTime;

        // The checks run in order, so a later threshold overrides an earlier one. The sprite is
        // hidden while lifetime is in (2.8,3], (1.8,2] and (0.8,1]. For example, at 2.5 it is
        // switched off and then back on.
        if (lifetime <= 3)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        if (lifetime <= 2.8f)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lifetime <= 2)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        if(lifetime <= 1.8f)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        if(lifetime <= 1)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        if(lifetime <= 0.8f)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lifetime <= 0)
        {
            Destroy(this.gameObject);
        }
	}

    void OnMouseDown()
    {
        // Any value other than 1, 2 or 3 gives no reward, but the tap still plays the sound and
        // destroys the sprite.
        if(nomber_effect == 1)
        {
            // The integer Random.Range excludes its maximum, so this adds 2 to 4.
            giroscope.poketball_kill = giroscope.poketball_kill + Random.Range(2, 5);
            PlayerPrefs.SetFloat("poketballs_kill", giroscope.poketball_kill);
        }
        if (nomber_effect == 2)
        {
            giroscope.poketball_heal = giroscope.poketball_heal + Random.Range(2, 5);
            PlayerPrefs.SetFloat("poketballs_heal", giroscope.poketball_heal);
        }
        if (nomber_effect == 3)
        {
            // This adds 20 to 49 hit points.
            giroscope.hp_player = giroscope.hp_player + Random.Range(20, 50);
            PlayerPrefs.SetFloat("hp_player", giroscope.hp_player);
        }
        maincamera.audio.clip = blink;
        maincamera.audio.Play();
        giroscope.poket_ball_spawn_active = true;
        Destroy(this.gameObject);
    }
}
