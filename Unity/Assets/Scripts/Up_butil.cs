/*
 * Caches its own SpriteRenderer and swaps its sprite to butil_1 through butil_4 when Global.butil
 * differs from last frame's value. Values outside 1 to 4 keep the current sprite.
 */
using UnityEngine;

[System.Serializable]
public class Up_butil : MonoBehaviour
{
	public Sprite butil_1;
	public Sprite butil_2;
	public Sprite butil_3;
	public Sprite butil_4;
	public SpriteRenderer mainSprite;

	/// <summary>
	/// Starts at 0, so the first Update always applies the current tier's sprite.
	/// </summary>
	public int save;

	void Start () 
	{
		mainSprite = (SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer));
	}
	
	void Update () 
	{
		if(save != Global.butil)
		{
			if(Global.butil == 1) mainSprite.sprite = butil_1;
			if(Global.butil == 2) mainSprite.sprite = butil_2;
			if(Global.butil == 3) mainSprite.sprite = butil_3;
			if(Global.butil == 4) mainSprite.sprite = butil_4;
		}
		save = Global.butil;
	}
}
