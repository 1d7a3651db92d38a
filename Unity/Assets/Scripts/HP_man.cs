/*
 * Sets Global.hp_man from the inspector HP at start. Each frame it clamps hp_man to HP and sets
 * this transform's x scale to 1.67 times hp_man / HP.
 */
using UnityEngine;

[System.Serializable]
public class HP_man : MonoBehaviour
{
	public float HP;

	void Start()
	{
		Global.hp_man = HP;
	}

	void Update () 
	{
		if(Global.hp_man > HP) Global.hp_man = HP;
		float x = 1.67f * (Global.hp_man / HP);
		Vector3 temp = this.transform.localScale;
		temp.x = x;
		this.transform.localScale = temp;

	}
}
