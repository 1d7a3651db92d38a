/*
 * Drives the anim_man Animator from Global.hp_vrag and Global.hp_man. Each frame it clears all
 * four flags, then sets them by comparing health with the values saved last frame, so each flag
 * stays true for just one frame per change.
 */
using UnityEngine;

[System.Serializable]
public class Anim_man : MonoBehaviour
{
	public Animator anim_man;
	
	public float hp_vr_save;
	public float hp_mn_save;
	
	void Update () 
	{
		anim_man.SetBool ("Fire", false);
		anim_man.SetBool ("Uron", false);
		anim_man.SetBool ("Heel", false);
		anim_man.SetBool ("Die", false);

		// Any change in hp_vrag raises Fire, whether the value went up or down.
		if(hp_vr_save != Global.hp_vrag) anim_man.SetBool ("Fire", true);
		hp_vr_save = Global.hp_vrag;

		if(hp_mn_save > Global.hp_man) anim_man.SetBool ("Uron", true);

		if(hp_mn_save < Global.hp_man) anim_man.SetBool ("Heel", true);
		hp_mn_save = Global.hp_man;

		if(Global.hp_man <= 0) anim_man.SetBool ("Die", true);
	
	}
}
