/*
 * Keeps this GameObject alive across scene loads instead of being destroyed with its scene.
 */
using UnityEngine;

[System.Serializable]
public class DD : MonoBehaviour
{
	void Awake () 
	{
		DontDestroyOnLoad(this.gameObject);
	}
}
