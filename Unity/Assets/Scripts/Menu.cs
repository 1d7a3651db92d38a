/*
 * Runs a two-page menu selected by menu_. Page 1 handles Play, the sound toggle, the reclam and
 * rate links and Exit. Page 2 loads one of four level scenes and shows which are unlocked from
 * Global.lvl_open. Start restores the sound and unlock state from PlayerPrefs and picks a random
 * banner sprite, and that same rnd later chooses the link reclam opens. Switching pages turns
 * page-1 colliders off or on and resets speed, so vibor_lvl eases between x = 12.5 and 3.5.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public GameObject Play_button;
	public GameObject Exit_button;

	public GameObject gam_button;
	public GameObject sound_1;
	public GameObject sound_2;
	
	//lvl_2
	public GameObject lvl_2_1;
	public GameObject lvl_2_2;
	//lvl_3
	public GameObject lvl_3_1;
	public GameObject lvl_3_2;
	//lvl_4
	public GameObject lvl_4_1;
	public GameObject lvl_4_2;
	//viborlvl
	public GameObject vibor_lvl;
	/// <summary>
	/// 1 is the main page and 2 the level page; the code here only ever sets these two values.
	/// </summary>
	public int menu_ = 1;
	/// <summary>
	/// Seconds accumulated since the last page switch; they drive the easing fraction of
	/// vibor_lvl's slide.
	/// </summary>
	public float speed;

	public int rnd = 1;
	public Sprite HvH;
	public Sprite NS;
	public Sprite Tvs;
	public Sprite HZr;
	public SpriteRenderer mainSprite;
	public RaycastHit2D hit_first;

	void Start() 
	{
		Global.reclam_play = false;
		// A stored 1 means on and 2 means off. Any other value, including the 0 PlayerPrefs
		// returns for a key never saved, leaves Global.sound_play unchanged.
		if (PlayerPrefs.GetInt ("Sound_Play") == 1) Global.sound_play = true;
		if (PlayerPrefs.GetInt ("Sound_Play") == 2) Global.sound_play = false; 
		Global.lvl_open = PlayerPrefs.GetInt ("lvl_op");

		// The integer Random.Range excludes its upper bound, so rnd is 1 to 4 and the rnd > 3
		// branch covers exactly 4.
		rnd = Random.Range(1, 5);
		if(rnd == 1) mainSprite.sprite = HvH;
		if(rnd == 2) mainSprite.sprite = NS;
		if(rnd == 3) mainSprite.sprite = Tvs;
		if(rnd > 3) mainSprite.sprite = HZr;
	}

	void Update () 
	{ 
		//p1//_____________________________________________________________________________
		if (menu_ == 1) 
		{
			if (Input.GetKeyDown(KeyCode.Escape))Application.Quit();			
			
			if (Input.GetMouseButtonUp (0)) 
			{
				// A zero direction makes the 2D raycast a point test at the clicked world
				// position; the hit converts to true only when a collider was found.
				if (Physics2D.Raycast
				    (Camera.main.ScreenToWorldPoint (Input.mousePosition), 
				 	 -Vector2.zero))
				{
					RaycastHit2D hit_first = Physics2D.Raycast
						(Camera.main.ScreenToWorldPoint (Input.mousePosition), 
					 	 -Vector2.zero);
					if (hit_first != null) 
					{	
						if (hit_first.collider.gameObject.name == "reclam") 
						{
							// ExternalCall invokes window.open in the hosting web page; the rnd
							// picked in Start keeps the opened link matched to the banner sprite.
							if(rnd == 1) Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=com.example.HordevsHumans");
							if(rnd == 2) Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=com.example.NeonSlide");
							if(rnd == 3) Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=com.example.TorkvenVsm");
							if(rnd > 3) Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=com.example.HZRUN");

						}						
						if (hit_first.collider.gameObject.name == "Play") 
						{
							// Disabling the page-1 colliders keeps clicks from reaching the main
							// buttons while the level panel is shown; back and Escape enable them
							// again.
							Play_button.collider2D.enabled = false;
							Exit_button.collider2D.enabled = false;
							sound_1.collider2D.enabled = false;
							sound_2.collider2D.enabled = false;
							gam_button.collider2D.enabled = false;
							menu_ = 2;
							// Resetting speed to 0 makes vibor_lvl's slide start slowly again.
							speed = 0;
						}
						if (hit_first.collider.gameObject.name == "rate")
							Application.ExternalCall("window.open", "https://play.google.com/store/apps/details?id=com.example.Survive.Mania.Jewel");
						
						if (hit_first.collider.gameObject.name == "sound_1" || 
						    hit_first.collider.gameObject.name == "sound_2") 
						{
							// Saving 1 or 2 lets Start tell a stored choice apart from an unsaved
							// key, which reads as 0.
							Global.sound_play = !Global.sound_play;
							if(Global.sound_play == true) PlayerPrefs.SetInt("Sound_Play", 1);
							else PlayerPrefs.SetInt("Sound_Play", 2);
						}	
						
						if (hit_first.collider.gameObject.name == "Exit") Application.Quit();
					}
				}
			}
		}
		// Runs on both pages so the icons always follow Global.sound_play: sound_1 is shown when
		// sound is on and sound_2 when it is off.
		if (Global.sound_play == true) 
		{
			sound_2.renderer.enabled = false;
			sound_1.renderer.enabled = true;
		} 
		else 
		{
			sound_2.renderer.enabled = true;
			sound_1.renderer.enabled = false;
		}
		//p2//_____________________________________________________________________________
		if (menu_ == 2) 
		{
			if(Input.GetKeyUp (KeyCode.Escape)) menu_ = 1;

			if (Input.GetMouseButtonUp (0)) 
			{
				if (Physics2D.Raycast 
				    (Camera.main.ScreenToWorldPoint (Input.mousePosition), 
				 	 -Vector2.zero))
				{
					RaycastHit2D hit_second = Physics2D.Raycast 
						(Camera.main.ScreenToWorldPoint (Input.mousePosition), 
					 	 -Vector2.zero);
					if (hit_second != null) 
					{
						// The clicked names 1-2 through 4-2 load scenes lvl_1 through lvl_4.
						if(hit_second.collider.gameObject.name == "1-2")
							Application.LoadLevel("lvl_1");
						if(hit_second.collider.gameObject.name == "2-2")
							Application.LoadLevel("lvl_2");
						if(hit_second.collider.gameObject.name == "3-2")
							Application.LoadLevel("lvl_3");
						if(hit_second.collider.gameObject.name == "4-2")
							Application.LoadLevel("lvl_4");

						if(hit_second.collider.gameObject.name == "back")
						{
							Play_button.collider2D.enabled = true;
							Exit_button.collider2D.enabled = true;
							sound_1.collider2D.enabled = true;
							sound_2.collider2D.enabled = true;
							gam_button.collider2D.enabled = true;
							speed = 0;
							menu_ = 1;
						}
					}
				}
			}

			// Level n shows its _2 object once lvl_open exceeds n - 1. For example, lvl_open 3
			// shows lvl_2_2 and lvl_3_2 but lvl_4_1.
			if(Global.lvl_open > 1)
			{
				lvl_2_1.renderer.enabled = false;
				lvl_2_2.renderer.enabled = true;
			}
			else
			{
				lvl_2_1.renderer.enabled = true;
				lvl_2_2.renderer.enabled = false;
			}

			if(Global.lvl_open > 2)
			{
				lvl_3_1.renderer.enabled = false;
				lvl_3_2.renderer.enabled = true;
			}
			else
			{
				lvl_3_1.renderer.enabled = true;
				lvl_3_2.renderer.enabled = false;
			}

			if(Global.lvl_open > 3)
			{
				lvl_4_1.renderer.enabled = false;
				lvl_4_2.renderer.enabled = true;
			}
			else
			{
				lvl_4_1.renderer.enabled = true;
				lvl_4_2.renderer.enabled = false;
			}

			// This is true on the very frame Escape goes down. Page-1 colliders come back and
			// menu_ returns to 1 at once, and the quit check above already ran for page 2 this
			// frame, so this press does not quit.
			if (Input.GetKey(KeyCode.Escape)) 
			{
				Play_button.collider2D.enabled = true;
				Exit_button.collider2D.enabled = true;
				sound_1.collider2D.enabled = true;
				sound_2.collider2D.enabled = true;
				gam_button.collider2D.enabled = true;
				speed = 0;
				menu_ = 1;
			}
		}
		// The lerp fraction is speed * 0.1, e.g. at speed 0.5 vibor_lvl moves 5% of the way from
		// 12.5, i.e. 0.45. The lerp only approaches the target until speed reaches 10, when it
		// lands exactly and speed stops growing.
		if(menu_ == 2)
		{
			if(vibor_lvl.transform.position.x > 3.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(vibor_lvl.transform.position.x, 3.5f, speed * 0.1f);
			Vector3 temp = vibor_lvl.transform.position;
			temp.x = x;
			vibor_lvl.transform.position = temp;
		}
		else
		{
			if(vibor_lvl.transform.position.x < 12.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(vibor_lvl.transform.position.x, 12.5f, speed * 0.1f);
			Vector3 temp = vibor_lvl.transform.position;
			temp.x = x;
			vibor_lvl.transform.position = temp;
		}
	}
}
