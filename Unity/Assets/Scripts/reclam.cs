/*
 * Shows one of four promo sprites, picked at random in Start. A click on the object named "reclam"
 * opens the store page that matches that pick.
 */
using UnityEngine;
[System.Serializable] public class reclam : MonoBehaviour {
	public int rnd;
	public Sprite HvH;
	public Sprite NS;
	public Sprite Tvs;
	public Sprite HZr;
	public SpriteRenderer mainSprite;

	public RaycastHit2D hit_first;
	
	public reclam () {
		rnd = 1;
	}
	
	public virtual void Start () {
		// Range(1,5) yields 1 to 4, and the "rnd > 3" branches catch 4, so the sprite and link
		// always stay paired.
		rnd = Random.Range(1,5);
		if (rnd == 1) mainSprite.sprite = HvH;
		if (rnd == 2) mainSprite.sprite = NS;
		if (rnd == 3) mainSprite.sprite = Tvs;
		if (rnd > 3) mainSprite.sprite = HZr;
	}
	
	public virtual void Update () {
		if (Input.GetMouseButtonUp(0)) {
			// Only a left-button release over some collider is considered, and any other collider
			// name is ignored.
			if (Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero)) {
				hit_first = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero);
				if (hit_first.collider.gameObject.name == "reclam") {
					if (rnd == 1) Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
					if (rnd == 2) Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
					if (rnd == 3) Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
					if (rnd > 3) Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
				}
			}
		}
	}
	
	public virtual void Main () {
	}

}
