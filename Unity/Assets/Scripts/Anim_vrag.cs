/*
 * Each frame clears three Animator flags, then raises them for one frame by comparing Global
 * health with the copies saved last frame.
 */
using UnityEngine;

[System.Serializable]
public class Anim_vrag : MonoBehaviour
{
	public Animator anim_man;

	public float hp_vr_save;
	public float hp_mn_save;

	void Update () 
	{
		anim_man.SetBool ("Udar", false);
		anim_man.SetBool ("Uron", false);
		anim_man.SetBool ("Die", false);

		if(hp_vr_save > Global.hp_vrag) anim_man.SetBool ("Uron", true);
		hp_vr_save = Global.hp_vrag;
		
		// A drop that leaves hp_man at exactly 50 does not raise Udar.
		if(hp_mn_save > Global.hp_man && Global.hp_man != 50) anim_man.SetBool ("Udar", true);
		hp_mn_save = Global.hp_man;

		if(Global.hp_vrag <= 0) anim_man.SetBool ("Die", true);
	}
}
