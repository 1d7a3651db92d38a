/*
 * Clears Global.reclam_play on start. When the mouse is released over the collider named spisok,
 * it resets point, patrons and butil to 0, 1 and 1, then loads the menu scene.
 */
using UnityEngine;

[System.Serializable]
public class END : MonoBehaviour
{
	void Start () 
	{
		Global.reclam_play = false;
	}

	void Update () 
	{
		if (Input.GetMouseButtonUp (0)) 
		{
			if (Physics2D.Raycast 
			    (Camera.main.ScreenToWorldPoint (Input.mousePosition),
			 	-Vector2.zero))
			{
				if((Physics2D.Raycast 
				    (Camera.main.ScreenToWorldPoint (Input.mousePosition), 
				    -Vector2.zero)).collider.gameObject.name == "spisok")
				{
					Global.point = 0;
					Global.patrons = 1;
					Global.butil = 1;
					Application.LoadLevel("menu");
				}
			}
		}
	}
}
