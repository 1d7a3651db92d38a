/*
 * Keeps game-wide settings and counters in static fields, so every script shares one copy,
 * independent of any Global component instance.
 */
using UnityEngine;

[System.Serializable]
public class Global : MonoBehaviour
{ 
		public static int patrons = 1;
		public static int butil = 1;
		public static int lvl_open = 1;
		public static bool sound_play = true;
		/// <summary>
		/// Fields without an initializer start at zero or false.
		/// </summary>
		public static int point;
		public static float hp_man;
		public static float hp_vrag;
		public static bool pere;
		public static bool off_collider;
		public static bool reclam_play;

		public void Main()
		{
		}
}
