/*
 * Shows for three seconds, or until any key is held, then loads the "menu" scene.
 */
using UnityEngine;
[System.Serializable] public class logo : MonoBehaviour {
	public float time_;

	public logo() {
		time_ = 3.0f;
	}
	
	public virtual void Update () {
		time_ -= Time.deltaTime;
		if (time_ < 0) Application.LoadLevel("menu");
		if (Input.anyKey) Application.LoadLevel("menu");
	}
	
	public virtual void Main () {
	}

}
