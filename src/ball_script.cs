/*
 * Runs a tap-to-throw ball. Nine button handlers each choose one fixed target on a 3x3 grid, spend
 * one ball from the active mode's stock in giroscope's static counters, and start a flight. Update
 * moves the ball to the target, then spawns an effect, plays a sound and saves the throw count. It
 * then parks the ball and counts down before snapping it back to its resting spot. A throw needs
 * the previous one fully finished: flight ended, return_ball consumed, and the countdown at or
 * below 0.1. Static flags let the mode and return state be shared with code outside this
 * component.
 */
using UnityEngine;

public class ball_script : MonoBehaviour {

	public GameObject miss_effect;
	public GameObject kill_effect;
	public GameObject heal_effect;
	public Texture2D texture_button_killer;
	public Texture2D texture_button_healer;
	public AudioClip reload;
	public AudioClip miss;
	public AudioClip heal;
	public AudioClip hit;
	public AudioClip none;

	
	private float language_nomber;
	
	
	/// <summary>
	/// Start and button_onball keep ball_killer and ball_healer opposite, so exactly one is true.
	/// The true one picks which giroscope stock a throw spends, the ball's texture and, on a hit,
	/// the kill or heal effect and sound.
	/// </summary>
	public static bool ball_killer;
	public static bool ball_healer;
	public bool move_ball_miss;
	public bool move_ball_hit;
	
	/// <summary>
	/// Because this is static it can be set from outside. Update consumes it on the next frame by
	/// parking the ball and adding 1.7 seconds to return_ball_timer.
	/// </summary>
	public static bool return_ball;
	public static bool return_ball_miss;
	public static bool return_ball_hit;
	/// <summary>
	/// Seconds left before the ball reappears at rest; every button handler refuses to throw while
	/// this is above 0.1.
	/// </summary>
	public float return_ball_timer;

	// Use this for initialization
	void Start () {
		AdmobVNTIS_Interstitial autoadmobinterstitial = AdmobVNTIS_Interstitial._get();
		if (autoadmobinterstitial != null) autoadmobinterstitial.OnAdOpened += callThisMethodWhenAdOpened;
		
		// Static fields keep their values across scene loads, so Start always resets to killer
		// mode with the killer texture whatever mode was left before.
		move_ball_miss  = false;
		move_ball_hit = false;
			
		ball_killer = true;
		ball_healer = false;
		renderer.material.mainTexture = texture_button_killer;
		
	}			
		
	/// <summary>
	/// This is the flight target. The button handlers set it to a fixed grid point; nothing in this
	/// code reads the pointer.
	/// </summary>
	public Vector3 mousePos;
	public Vector3 start_position;

	// Update is called once per frame
	void Update () {
		
		
		if(return_ball)
		{
			// The ball is parked at (0,15,0) for the delay. The flag is cleared in the same frame,
			// so 1.7 is added only once per landing.
			transform.position = new Vector3 (0,15,0);
			return_ball_timer += 1.7f;
			return_ball = false;
		}

		// Worked example: a timer of 0 becomes 1.7 and counts down each frame. Once it is at or
		// below 0.15, the ball is snapped to rest every frame until it drops under 0.1, which
		// stops the countdown. The small remainder, e.g. 0.09, carries over and the next landing
		// adds 1.7 to it. That gives about 1.55 seconds parked.
		if(return_ball_timer >= 0.1f)
		{
			return_ball_timer -= Time.deltaTime;
			if(return_ball_timer <= 0.15f)
			{
				transform.position = new Vector3 (0.15f,-2.72f,-1.98f);
				return_ball_miss = false;
				return_ball_hit = false;
			}
		}
		
		Mathf.Clamp(return_ball_timer,0,1.7f);

		if(move_ball_miss == true)
		{
			// The ball moves 8 units per second. From the resting spot to the top-left target
			// (-3.2, 3.2, 4.7) is about 9.5 units, so the flight takes about 1.2 seconds.
			transform.position = Vector3.MoveTowards(transform.position, mousePos, Time.deltaTime * 8);
			float ball_distanse = Vector3.Distance(transform.position, mousePos);
			
			// Arriving within 0.1 of the target ends the flight. The return is requested, the miss
			// effect is spawned 0.4 lower on z than the target, and the throw is counted.
			if(ball_distanse <= 0.1f)
			{
				return_ball = true;
				Instantiate(miss_effect, new Vector3(mousePos.x, mousePos.y, mousePos.z -0.4f), transform.rotation);
				gameObject.audio.clip = miss;
				gameObject.audio.Play();
				
				return_ball_miss = true;
				giroscope.count_balls++;
				// The running total is saved as a float under "count_balls" on every landing, miss
				// or hit. Throws that never land are not counted.
				PlayerPrefs.SetFloat("count_balls", giroscope.count_balls);
				move_ball_miss = false;
			}
		}
		
		if(move_ball_hit == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, mousePos, Time.deltaTime * 8);
			float ball_distanse = Vector3.Distance(transform.position, mousePos);
			
			if(ball_distanse <= 0.1f)
			{
				return_ball = true;
				// The hit effect sits at z 1 instead of at the target's depth, unlike the miss
				// effect, which stays close to the target.
				Vector3 hit_effect_position = new Vector3(mousePos.x, mousePos.y, 1);
				
				// The mode is read at landing, not at launch. button_onball cannot switch it
				// mid-flight because it checks both move flags.
				if(ball_killer == true)
				{
					Instantiate(kill_effect, hit_effect_position, transform.rotation);
					gameObject.audio.clip = hit;
					gameObject.audio.Play();
				}
				else
				{
					Instantiate(heal_effect, hit_effect_position , transform.rotation);
					gameObject.audio.clip = heal;
					gameObject.audio.Play();
				}
				return_ball_hit = true;
				giroscope.count_balls++;
				PlayerPrefs.SetFloat("count_balls", giroscope.count_balls);
				
				move_ball_hit = false;
			}
		}
		
		
		
	}

	
	/// <summary>
	/// The nine handlers differ only in the target shown in their trailing comments: x is -3.2, 0
	/// or 3.2, y is 3.2, 0.2 or -2.6, and z is always 4.7.
	/// </summary>
	public void button_1()                                                      // -3.2f, 3.2f
	{							
		// A throw is allowed only when nothing else is happening. giroscope.cat_active must be
		// true (no animal is out), cat_script.escape must be false, the ball must not be flying,
		// and the return must be finished. Otherwise the tap is silently ignored.
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			// Only the active mode's stock is checked and spent. For example, with 0 kill balls
			// and 3 heal balls, a tap in killer mode plays the none clip and spends nothing.
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (-3.2f, 3.2f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}
				// Every button throw uses the miss flight. The hit branch in Update runs only when
				// move_ball_hit is set, and none of these handlers set it.
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}	
		
	public void button_2()                                                      // 0f, 3.2f
	{

		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (0f, 3.2f, 4.7f);
				
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}
	
		
	public void button_3()                                                       // 3.2f, 3.2f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (3.2f, 3.2f, 4.7f);

				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}
	
		
	public void button_4()                                                      // -3.2f, 0.2f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (-3.2f, 0.2f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}
	
		
	public void button_5()                                                       // 0f, 0.2f
	{
		// button_5 aims at the centre cell, (0, 0.2). Its guard and stock handling match the other
		// handlers.
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (0f, 0.2f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}

	
	public void button_6()                                                       // 3.2f, 0.2f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (3.2f, 0.2f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}
	
		
	public void button_7()                                                      // -3.2f, -2.6f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (-3.2f, -2.6f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}
	
		
	public void button_8()                                                       // 0f, -2.6f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (0f, -2.6f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
				
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}

	
	/// <summary>
	/// button_9 is the bottom-right cell. As in every handler, a blocked tap does nothing at all,
	/// while an empty stock plays the none clip.
	/// </summary>
	public void button_9()                                                      // 3.2f, -2.6f
	{
		if (giroscope.cat_active == true && move_ball_miss == false && move_ball_hit == false && return_ball == false && return_ball_timer <= 0.1f && cat_script.escape == false)
		{
			if((ball_killer == true && giroscope.poketball_kill >= 1) || (ball_healer == true && giroscope.poketball_heal >= 1))
			{
				mousePos = new Vector3 (3.2f, -2.6f, 4.7f);
				
				if(ball_killer == true)
				{
					giroscope.poketball_kill --;
				}
				if(ball_healer == true)
				{
					giroscope.poketball_heal --;
				}				
				move_ball_miss = true;
			}
			else
			{
				gameObject.audio.clip = none;
				gameObject.audio.Play();
			}
		}
	}

	
	/// <summary>
	/// Switching is blocked during flight and while return_ball is pending, but not during the
	/// return countdown. So the mode can change while the ball is parked, and the reload clip plays
	/// on every switch.
	/// </summary>
	public void button_onball()
	{
		if (move_ball_miss == false && move_ball_hit == false && return_ball == false)
		{
			gameObject.audio.clip = reload;
			gameObject.audio.Play();
			if(ball_killer == true)
			{
				ball_healer = true;
				renderer.material.mainTexture = texture_button_healer;
				ball_killer = false;
			}
			else
			{
				ball_killer = true;
				renderer.material.mainTexture = texture_button_killer;
				ball_healer = false;
			}
		}
	}
		
		
	private void callThisMethodWhenAdOpened()
	{
	}
}
