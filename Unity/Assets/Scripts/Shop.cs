/*
 * Runs the in-level overlay. Each frame it refreshes the shop indicators from Global.point, butil
 * and patrons and handles clicks on shop items, Play, Shop, Pause, back, next_lvl and Restart. It
 * also slides the shop, pouse, win, lose and Comixs transforms toward their targets. The
 * game_play_ component on Main Camera is toggled by the shop and pause states and disabled once
 * either health reaches zero. menu and pause together set Global.off_collider, and reclam_play is
 * raised while paused or after a win or loss.
 */
using UnityEngine;
[System.Serializable]
public class Shop : MonoBehaviour
{
    public Transform shop;
	public Transform pouse;
    public Transform win;
    public Transform lose;
    public bool menu;
    public bool pause;
    public float speed;
    public float speed_los;
    public float speed_win;

    public GameObject num_1;
    public GameObject num_2;
    public GameObject num_3;
    public GameObject num_4;
    public GameObject num_5;
    public GameObject num_6;

    public GameObject num_1_ok;
    public GameObject num_2_ok;
    public GameObject num_3_ok;
    public GameObject num_4_ok;
    public GameObject num_5_ok;
    public GameObject num_6_ok;

    public Transform Comixs;
    public bool com_x = true;
    public bool game_off;
    public string next_lvl_name= "";
    public int new_lvl_open = 1;

    void Start() 
	{
		Global.reclam_play = false;
	}
    void Update()
    {
    	//SHOP_______________________
    	//Btn_ogr
    	num_1.renderer.enabled = false;
    	num_2.renderer.enabled = false;
    	num_3.renderer.enabled = false;
    	num_4.renderer.enabled = false;
    	num_5.renderer.enabled = false;
    	num_6.renderer.enabled = false;
    	//Ok_ogr
    	num_1_ok.renderer.enabled = false;
    	num_2_ok.renderer.enabled = false;
    	num_3_ok.renderer.enabled = false;
    	num_4_ok.renderer.enabled = false;
    	num_5_ok.renderer.enabled = false;
    	num_6_ok.renderer.enabled = false;
    	//Btn_ok
    	if(Global.point < 5000) num_1.renderer.enabled = true; 
		if(Global.point < 8000) num_2.renderer.enabled = true;
		if(Global.point < 12000) num_3.renderer.enabled = true;
		if(Global.point < 5000) num_4.renderer.enabled = true;
		if(Global.point < 8000) num_5.renderer.enabled = true;
		if(Global.point < 12000) num_6.renderer.enabled = true;
		//Ok_ok
		if(Global.butil >= 2) num_1_ok.renderer.enabled = true;
		if(Global.butil >= 3) num_2_ok.renderer.enabled = true;
		if(Global.butil >= 4) num_3_ok.renderer.enabled = true;
		if(Global.patrons >= 2) num_4_ok.renderer.enabled = true;
		if(Global.patrons >= 3) num_5_ok.renderer.enabled = true;
		if(Global.patrons >= 4) num_6_ok.renderer.enabled = true;

        //Control
        if (Input.GetKeyUp (KeyCode.Escape))
		{
			// Pausing happens on Escape release. game_play_ is disabled only when the shop is
			// closed, because opening the shop already toggled it.
			pause = true;
			if(menu == false) ((game_play_)GameObject.Find("Main Camera").
				 	GetComponent(typeof(game_play_))).enabled = false;
		}

        if (Input.GetMouseButtonUp (0)) 
		{
			if (Physics2D.Raycast 
				(Camera.main.ScreenToWorldPoint (Input.mousePosition),
				 	 -Vector2.zero))
			{
				RaycastHit2D hit_first = Physics2D.Raycast 
					(Camera.main.ScreenToWorldPoint (Input.mousePosition), 
					 	 -Vector2.zero);
				if (hit_first != null) 
				{	
					// A purchase needs enough points and a lower current tier, then sets the tier
					// directly, so tiers can be skipped. For example, butil 1 with 12000 points
					// clicking Buhlo_mk4SUPER gives butil 4 and 0 points.
					if(hit_first.collider.gameObject.name == "Buhlo_mk2" 
					   && Global.point >= 5000 && Global.butil < 2) 
					{
						Global.point = Global.point - 5000;	
						Global.butil = 2;
					}
					
					if(hit_first.collider.gameObject.name == "Buhlo_mk3" 
					   && Global.point >= 8000 && Global.butil < 3)
					{					
						Global.point = Global.point - 8000;	
						Global.butil = 3;
					}
					
					if(hit_first.collider.gameObject.name == "Buhlo_mk4SUPER" 
					   && Global.point >= 12000 && Global.butil < 4) 
					{					
						Global.point = Global.point - 12000;	
						Global.butil = 4;
					}
					
					if(hit_first.collider.gameObject.name == "Patroni_mk2" 
					   && Global.point >= 5000  && Global.patrons < 2) 
					{									
						Global.point = Global.point - 5000;	
						Global.patrons = 2;
					}
					
					if(hit_first.collider.gameObject.name == "Patroni_mk3" 
					   && Global.point >= 8000 && Global.patrons < 3) 
					{					
						Global.point = Global.point - 8000;	
						Global.patrons = 3;
					}
					
					if(hit_first.collider.gameObject.name == "Patroni_mk4" 
					   && Global.point >= 12000 && Global.patrons < 4) 
					{					
						Global.point = Global.point - 12000;
						Global.patrons = 4;	
					}

					if(hit_first.collider.gameObject.name == "Play")
					{
						// com_x false starts the Comixs slide; game_off true lets the Shop and
						// Pause clicks below take effect.
						com_x = false;
						game_off = true;
						((game_play_)GameObject.Find("Main Camera").
						 GetComponent(typeof(game_play_))).enabled = true;
					}

					if(game_off == true)
					{
						// Shop is ignored while paused; each click flips menu and flips
						// game_play_'s enabled flag.
						if (hit_first.collider.gameObject.name == "Shop" && pause == false) 
						{
							menu = !menu;
							speed = 0;
							if(pause == false) ((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled = !((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled;
						}
					
						// Pause also works with the shop open, but then it leaves game_play_ alone
						// because the shop toggle has already flipped it.
						if (hit_first.collider.gameObject.name == "Pause") 
						{
							pause = !pause;
							speed = 0;
							if(menu == false) ((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled = !((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled;
						}
					}
					
					if(hit_first.collider.gameObject.name == "spisok") 
					{	
						Global.point = 0;
						Global.patrons = 1;
						Global.butil = 1;	
						Application.LoadLevel("menu");
					}

				if(hit_first.collider.gameObject.name == "next_lvl") 
				{
					// The stored unlock level is only ever raised to new_lvl_open, never lowered;
					// a win further down applies the same rule.
					if(Global.lvl_open < new_lvl_open) 
					{
						Global.lvl_open = new_lvl_open;
						PlayerPrefs.SetInt("lvl_op", new_lvl_open);
					}
					Global.point = 0;
					Global.patrons = 1;
					Global.butil = 1;	
					Application.LoadLevel(next_lvl_name);
				}

				if(hit_first.collider.gameObject.name == "back") 
				{
					// back clears pause. When the shop is closed and play has started, it flips
					// game_play_ again.
					if (pause == true) pause = !pause;
					speed = 0;
					if(menu == false && game_off == true) ((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled = !((game_play_)GameObject.Find("Main Camera").
							 	GetComponent(typeof(game_play_))).enabled;
				}

				if(hit_first.collider.gameObject.name == "Restart") 
				{
					Global.point = 0;
					Global.patrons = 1;
					Global.butil = 1;	
					// Reloads the current scene after points and upgrades are reset.
					Application.LoadLevel(Application.loadedLevelName);
				}
				}
			}
		}
		
		// Global.off_collider is true whenever the shop or pause panel is open.
		if (menu == true || pause == true) Global.off_collider = true;
		else Global.off_collider = false;
		
		// speed is shared by the shop, pouse and Comixs slides, so each toggle that resets it
		// restarts all their easing. The lerp fraction is speed * 0.1, reaching the target exactly
		// at speed 10.
		if(menu == true && pause == false)
		{
			if(shop.transform.position.x < 3.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(shop.transform.position.x, 3.5f, speed * 0.1f);
			Vector3 temp = shop.transform.position;
			temp.x = x;
			shop.transform.position = temp;
		}
		else
		{
			if(shop.transform.position.x > -3.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(shop.transform.position.x, -3.5f, speed * 0.1f);
			Vector3 temp = shop.transform.position;
			temp.x = x;
			shop.transform.position = temp;
		}

        if(pause == true)
		{
            // pause is only set when Escape is released, so a second, fresh Escape press is needed
            // to load the menu.
            if (Input.GetKeyDown(KeyCode.Escape))Application.LoadLevel("menu");
		    if(pouse.transform.position.x > 3.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(pouse.transform.position.x, 3.5f, speed * 0.1f);
			Vector3 temp = pouse.transform.position;
			temp.x = x;
			pouse.transform.position = temp;
			
			// reclam_play follows pause here, but the lose and win blocks run later in the same
			// frame and can set it true again.
			Global.reclam_play = true;
		}
		else
		{
			if(pouse.transform.position.x < 12.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(pouse.transform.position.x, 12.5f, speed * 0.1f);
			Vector3 temp = pouse.transform.position;
			temp.x = x;
			pouse.transform.position = temp;
			
			Global.reclam_play = false;
		}
		
		// At zero health, game_play_ is disabled every frame and lose rises toward y = 4.525659.
		// It eases at half the horizontal rate (speed_los * 0.05), landing exactly at speed_los
		// 20.
		if(Global.hp_man <= 0)
		{
			Global.reclam_play = true;
			game_off = true;
			((game_play_)GameObject.Find("Main Camera").GetComponent(typeof(game_play_))).enabled = false;
			if(lose.transform.position.y < 4.525659f) speed_los += Time.deltaTime;
			float x = Mathf.Lerp(lose.transform.position.y, 4.525659f, speed_los * 0.05f);
			Vector3 temp = lose.transform.position;
			temp.y = x;
			lose.transform.position = temp;
		}
		
		// A win stores new_lvl_open only when it is higher than lvl_open. For example,
		// new_lvl_open 3 with lvl_open 2 saves 3, while lvl_open 4 saves nothing. The win
		// transform then lowers toward y = 4.525659.
		if(Global.hp_vrag <= 0)
		{
			Global.reclam_play = true;

			if(Global.lvl_open < new_lvl_open) 
			{
				Global.lvl_open = new_lvl_open;
				PlayerPrefs.SetInt("lvl_op", new_lvl_open);
			}
			game_off = true;
			((game_play_)GameObject.Find("Main Camera").GetComponent(typeof(game_play_))).enabled = false;
			if(win.transform.position.y > 4.525659f) speed_win += Time.deltaTime;
			float x = Mathf.Lerp(win.transform.position.y, 4.525659f, speed_win * 0.05f);
			Vector3 temp = win.transform.position;
			temp.y = x;
			win.transform.position = temp;
		}

		// After Play, Comixs slides left toward x = -12.5 using the shared speed.
		if(com_x == false)
		{
			if(Comixs.transform.position.x > -12.5f) speed += Time.deltaTime;
			float x = Mathf.Lerp(Comixs.transform.position.x, -12.5f, speed * 0.1f);
			Vector3 temp = Comixs.transform.position;
			temp.x = x;
			Comixs.transform.position = temp;
		}
	}
}
