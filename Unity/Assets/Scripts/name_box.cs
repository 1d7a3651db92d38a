/*
 * Drives one block. It names itself "x_y" from its position so game_play_ can find it, and it
 * grows in when spawned. When flagged for removal, it applies its kind's effect to Global once,
 * then drops, shrinks and is destroyed.
 */
using UnityEngine;
[System.Serializable] public class name_box : MonoBehaviour {
	public string name_box_num;
	public string name_out;
	public bool destr;
	public float n_pos;
	public float speed;
	public Transform block_1;
	public Transform block_2;
	public Transform block_3;
	public Transform block_4;
	public Transform block_5;
	/// <summary>
	/// Guards the scoring so the effect is applied in one frame only.
	/// </summary>
	public bool point_P;

	public name_box() {
		name_box_num = string.Empty;
		name_out = string.Empty;
		point_P = true;
	}
	
	public virtual void Awake () {
		gameObject.name = transform.position.x+"_"+transform.position.y;
		n_pos = transform.position.y;
		var scale = transform.localScale;
		scale.x = 0;
		scale.y = 0;
		transform.localScale = scale;
	}
	
	public virtual void Update () {
		var scale = transform.localScale;
		// Growing at 2.5 per second, the block reaches the 0.76245 cap about 0.3 seconds after
		// spawning.
		if (scale.x < 0.76245f) {
			scale.x = scale.x + 2.5f * Time.deltaTime;
			scale.y = scale.y + 2.5f * Time.deltaTime;
		}else{
			scale.x = 0.76245f;
			scale.y = 0.76245f;
		}
		transform.localScale = scale;
		
		
		
		if (destr) {
			((SpriteRenderer)transform.gameObject.transform.GetComponent(typeof(SpriteRenderer))).sortingOrder = 10;
			collider2D.enabled = false;
			if (point_P) {
				Global.point+=25;
				if (name_box_num == "b1") Global.point += 55;
				if (name_box_num == "b2") Global.hp_man-=1;
				if (name_box_num == "b3") Global.hp_man+=Global.butil;
				if (name_box_num == "b4") Global.hp_vrag-=Global.patrons;
				if (name_box_num == "b5") Global.point += 65;
				point_P = false;
			}
			// Renaming to "Dest" hides the block from coordinate lookups, so the board treats its
			// cell as empty and lets the blocks above fall.
			gameObject.name = "Dest";
			transform.Translate(0 * Time.deltaTime,-15 * Time.deltaTime,0 * Time.deltaTime );
			var shrink = transform.localScale;
			if (shrink.x > 0) {
				shrink.x = shrink.x - 5f * Time.deltaTime;
				shrink.y = shrink.y - 5f * Time.deltaTime;
			}else{
				shrink.x = 0;
				shrink.y = 0;
			}
			transform.localScale = shrink;
			Destroy(gameObject,1.2f);
		}else{
			// The name is refreshed every frame so it follows falls and swaps.
			if (Global.off_collider) collider2D.enabled = false;
			else collider2D.enabled = true;
			gameObject.name = transform.position.x+"_"+transform.position.y;
		}
	}
	
	public virtual void Main () {
	}

}
