using UnityEngine;

[System.Serializable]
public class Global : MonoBehaviour
{ 
		public static int patrons = 1;
		public static int butil = 1;
		public static int lvl_open = 1;
		public static bool sound_play = true;

		public void Main()
		{
		}
}
