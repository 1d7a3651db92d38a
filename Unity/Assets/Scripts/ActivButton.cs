/*
 * Caches this object's own SpriteRenderer in mainSprite when the scene starts; Update does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class ActivButton : MonoBehaviour
{

	public Sprite butil_1;
	public Sprite butil_2;
	public SpriteRenderer mainSprite;
	
	void Start () 
	{
	mainSprite = (SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer));
	}
	
	void Update () 
	{
	
	}
}
