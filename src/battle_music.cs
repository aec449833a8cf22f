using UnityEngine;

public class battle_music : MonoBehaviour {

    public static bool music_enable; 

    // Use this for initialization
    void Start () {
        music_enable = false; //вывод из этого скрипта старта музыки
	}
	
	// Update is called once per frame
	void Update () {
        // Any end condition (escape, death, heal, player death, infection at 100 or 0) re-enables
        // music spawning and removes this player, so the next battle can start a fresh one.
        if ((cat_script.escape_end) || (cat_script.death_time >= 0.1f) || (cat_script.healed_time >= 0.1) || (giroscope.hp_player <= 0) || (giroscope.infected >= 100) || (giroscope.infected <= 0))
        {
            music_enable = true;
            Destroy(this.gameObject);
        }
	}
}
