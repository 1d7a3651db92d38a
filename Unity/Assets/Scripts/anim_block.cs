/*
 * Eases the object's world height toward the rod's height, and the blend fraction grows by a tenth
 * for each frame the two differ.
 */
using UnityEngine;
[System.Serializable] public class anim_block : MonoBehaviour {
	public int speed;
	public Transform rod;

	public float self;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		var local_pos = transform.localPosition;
		local_pos.y = transform.position.y;
		transform.localPosition = local_pos;
		if (transform.position.y != rod.position.y) {
				speed++;
				self = transform.position.y;
				// Lerp clamps t at 1, so after ten mismatched frames the block snaps straight to
				// the rod.
				var pos_y = Mathf.Lerp(self,rod.position.y,speed*0.1f);
				var pos = transform.position;
				pos.y = pos_y;
				transform.position = pos;	
		}
	}
	
	public virtual void Main () {
	}
}
