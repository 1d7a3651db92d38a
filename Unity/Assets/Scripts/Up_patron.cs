/*
 * Swaps the attached sprite to one of four images matching Global.patrons, but only in frames
 * where that count differs from the value seen in the previous frame.
 */
using UnityEngine;
[System.Serializable]
public class Up_patron : MonoBehaviour {
	public Sprite patron_1;
	public Sprite patron_2;
	public Sprite patron_3;
	public Sprite patron_4;
	public SpriteRenderer mainSprite;

	public int save;

	public virtual void Start () {
		mainSprite = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Update () {
		// Values outside 1 to 4 leave the current sprite unchanged.
		if (save != Global.patrons) {
			if (Global.patrons == 1) mainSprite.sprite = patron_1;
			if (Global.patrons == 2) mainSprite.sprite = patron_2;
			if (Global.patrons == 3) mainSprite.sprite = patron_3;
			if (Global.patrons == 4) mainSprite.sprite = patron_4;
		}
		save = Global.patrons;
	}

	public virtual void Main () {
	}

}
