/*
 * Seeds Global.hp_vrag from HP at start. Each frame it sets this transform's x scale to 1.67 times
 * hp_vrag / HP, e.g. half health gives 0.835.
 */
using UnityEngine;

[System.Serializable]
public class HP_vrag : MonoBehaviour
{
	public float HP;
	
	void Start()
	{
		Global.hp_vrag = HP;
	}

	void Update () 
	{
		float x = 1.67f * (Global.hp_vrag / HP);
		Vector3 temp = this.transform.localScale;
		temp.x = x;
		this.transform.localScale = temp;
	}
}
