/*
 * Survives scene loads and keeps the music playing while Global.sound_play is true, and stops it
 * when sound is off. While sound is on, it also plays one-shot effects by comparing Global health
 * and patrons with the copies saved on the previous frame.
 */
using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour
{
	public AudioSource Musik_;
	public AudioSource Click_;
	public AudioSource Heal_;
	public AudioSource Monster_attak_;
	public AudioSource RobotAttak2mp3_;
	public AudioSource Shop_;
	public AudioSource shotgun_; 
	public AudioSource tomato_attak_;
	public AudioSource Zombie_Attack_;
	
	public float hp_vr_save;
	public float hp_mn_save;
	/// <summary>
	/// Starts at 1 to match the base patrons value, so no Shop_ sound plays on the first frame at
	/// that value.
	/// </summary>
	public int patrons_save = 1;

	void Awake ()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}

	void Start () 
	{
		if (Global.sound_play == true)
			Musik_.Play();
	}
	
	void Update ()
	{ 
		if (Global.sound_play == true)
		{
			if (Input.GetMouseButtonUp (0)) Click_.Play();

			if(hp_vr_save > Global.hp_vrag) shotgun_.Play();
			hp_vr_save = Global.hp_vrag;

			// The damage sound depends on the loaded scene name; any scene other than lvl_1 to
			// lvl_4 plays none.
			if(hp_mn_save > Global.hp_man)
			{
				if(Application.loadedLevelName == "lvl_1") Zombie_Attack_.Play();
				if(Application.loadedLevelName == "lvl_2") Monster_attak_.Play();
				if(Application.loadedLevelName == "lvl_3") tomato_attak_.Play();
				if(Application.loadedLevelName == "lvl_4") RobotAttak2mp3_.Play();
			}

			if(hp_mn_save < Global.hp_man) Heal_.Play();
			hp_mn_save = Global.hp_man;

			if(patrons_save != Global.patrons) Shop_.Play();
			patrons_save = Global.patrons;
			if(!Musik_.isPlaying) Musik_.Play();
		}
		else Musik_.Stop();
	}
}
