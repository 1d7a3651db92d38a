/*
 * Slides com_1 rightward and com_2 leftward toward x = 3.5. Each frame it lerps a fraction of the
 * remaining gap, and that fraction grows with the seconds accumulated in speed_1. Once either
 * transform is past 3.5, ok_ becomes true and both stop moving from the next frame.
 */
using UnityEngine;

[System.Serializable]
public class Com_x : MonoBehaviour
{
	public Transform com_1;
	public Transform com_2;
	
	public float speed_1;
	public float speed_2;

	public bool ok_;

	void Update () 
	{
		if(!ok_)
		{
			if(com_1.transform.position.x < 3.5f)
			{
				speed_1 += Time.deltaTime;
				// At speed_1 = 1 the step is 0.1 of the gap, e.g. x 0 moves to 0.35. From speed_1
				// = 10 the clamped lerp lands on 3.5.
				float x = Mathf.Lerp(com_1.transform.position.x, 3.5f, speed_1 * 0.1f);
				Vector3 temp = com_1.transform.position;
				temp.x = x;
				com_1.transform.position = temp;
			}
			else ok_ = true;

			if(com_2.transform.position.x > 3.5f)
			{
				speed_2 += Time.deltaTime;
				float x = Mathf.Lerp(com_2.transform.position.x, 3.5f, speed_1 * 0.1f);
				Vector3 temp = com_2.transform.position;
				temp.x = x;
				com_2.transform.position = temp;
			}
			else ok_ = true;
		}
	}
}
