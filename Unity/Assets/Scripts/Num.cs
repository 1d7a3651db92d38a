/*
 * Declares ten GameObject references num_0 to num_9 plus two int and two string fields; the class
 * has only fields and no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class Num : MonoBehaviour
{
	public GameObject num_0;
	public GameObject num_1;
	public GameObject num_2;
	public GameObject num_3;
	public GameObject num_4;
	public GameObject num_5;
	public GameObject num_6;
	public GameObject num_7;
	public GameObject num_8;
	public GameObject num_9;
	
	public int number_;
	public int number_out; 
	public string slovo = "";
	public string vivod = "";
}
