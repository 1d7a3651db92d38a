/*
 * Runs a match-three board. Start fills a 5 by 5 grid with random blocks. Each frame, Update looks
 * up blocks by their "x_y" object names, drops blocks into empty cells below them and refills the
 * top row. Only when no cell is empty does it mark runs of three equal kinds for removal and
 * handle two-click swaps. A swap is shown at once but judged on the next full-grid frame, and it
 * is undone if no run formed. name_box keeps each block's name equal to its position, and every
 * lookup here relies on that.
 */
using UnityEngine;
[System.Serializable] public class game_play_ : MonoBehaviour {
    /// <summary>
    /// These are exclusive loop bounds, so the default of 6 gives coordinates 1 to 5.
    /// </summary>
    public int pole_x;
    public int pole_y;
	public Transform block_1;
	public Transform block_2;
	public Transform block_3;
	public Transform block_4;
	public Transform block_5;
	public Transform vibor;

	/// <summary>
	/// hit_first and hit_two hold the first and second clicked blocks. push_1 marks that a first
	/// selection is held, perest marks a swap awaiting its match check, and sovp counts the runs
	/// found this frame.
	/// </summary>
	public RaycastHit2D hit_first;
	public RaycastHit2D hit_two;
	public Vector3 hit_save;
	public bool push_1;
	public bool push_2;
	public bool stop_;
	public bool perest;
	public int sovp;


	public game_play_ () {
		pole_x = 6;
        pole_y = 6;
	}
	
	public virtual void Start () {
		var ii = 1;
		var jj = 1;
		while (ii < pole_y) {
			jj = 1;
			while (jj < pole_x) {
				// Integer Random.Range excludes the upper bound, so rnd is 1 to 5, one value per
				// block prefab.
				var rnd = Random.Range(1,6);
				if (rnd == 1) Instantiate(block_1, new Vector3(jj,ii,0), transform.rotation);
				if (rnd == 2) Instantiate(block_2, new Vector3(jj,ii,0), transform.rotation);
				if (rnd == 3) Instantiate(block_3, new Vector3(jj,ii,0), transform.rotation);
				if (rnd == 4) Instantiate(block_4, new Vector3(jj,ii,0), transform.rotation);
				if (rnd == 5) Instantiate(block_5, new Vector3(jj,ii,0), transform.rotation);
				jj++;
			}
			ii++;
		}
	}
	
	public virtual void Update () {
		// stop_ becomes true if any cell is empty or a block is spawned, and that skips matching
		// and input for the frame.
		stop_ = false;
		var ii = 1;
		var jj = 1;
		while (ii < pole_x) {
			jj = 1;
			while (jj < pole_y) {
				if (!GameObject.Find(ii.ToString()+"_"+jj.ToString())) {
					stop_ = true;
				}else{
					// A block whose cell below is empty moves down one unit per frame; row 1 acts
					// as the floor.
					if (!GameObject.Find(ii.ToString()+"_"+(jj-1).ToString()) && jj > 1) {
						var fall = GameObject.Find(ii.ToString()+"_"+jj.ToString()).transform.position;
						fall.y = fall.y-1;
						GameObject.Find(ii.ToString()+"_"+jj.ToString()).transform.position = fall;
					}
				}
				jj++;
			}
			ii++;
		}
		var kk = 1;
		while (kk < pole_x) {
			// Row 6 sits above the board. A missing block there gets a random replacement, which
			// falls in on later frames.
			if (!GameObject.Find(kk.ToString()+"_6")) {
				var rnd = Random.Range(1,6);
				if (rnd == 1) Instantiate(block_1, new Vector3(kk,6,0), transform.rotation);
				if (rnd == 2) Instantiate(block_2, new Vector3(kk,6,0), transform.rotation);
				if (rnd == 3) Instantiate(block_3, new Vector3(kk,6,0), transform.rotation);
				if (rnd == 4) Instantiate(block_4, new Vector3(kk,6,0), transform.rotation);
				if (rnd == 5) Instantiate(block_5, new Vector3(kk,6,0), transform.rotation);
				stop_=true;
			}
		kk++;
		}

		

		// The selection marker follows the first chosen block and is moved far off the board when
		// nothing is selected.
		if (hit_first && hit_first.collider.gameObject.name != "off" )vibor.transform.position = hit_first.collider.gameObject.transform.position;
		if (!hit_first)vibor.transform.position = new Vector3(-100,-100,0);
		if (!stop_) {
			var nn = 1;
			// This pass checks triples at x, x+1 and x+2 (x from 1 to 3) for each y. An empty
			// string stands for a missing block and never counts as a match.
			while (nn < pole_y-2) {
				var ff = 1;
				while (ff < pole_x) {
					string t1 = string.Empty;
					string t2 = string.Empty;
					string t3 = string.Empty;
					if (GameObject.Find(nn.ToString()+"_"+ff.ToString())) t1 = ((name_box)GameObject.Find(nn.ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).name_box_num;
					if (GameObject.Find((nn+1).ToString()+"_"+ff.ToString())) t2 = ((name_box)GameObject.Find((nn+1).ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).name_box_num;
					if (GameObject.Find((nn+2).ToString()+"_"+ff.ToString())) t3 = ((name_box)GameObject.Find((nn+2).ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).name_box_num;
					if ((t1 != string.Empty)&&(t2 != string.Empty)&&(t3 != string.Empty)) {
						if ((t1 == t2)&&(t1 == t3)) {
							sovp++;
							((name_box)GameObject.Find(nn.ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).destr = true;
							((name_box)GameObject.Find((nn+1).ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).destr = true;
							((name_box)GameObject.Find((nn+2).ToString()+"_"+ff.ToString()).GetComponent(typeof(name_box))).destr = true;
						}
					}
					ff++;
				}
				nn++;
			}
			
			var ll = 1;
			// This pass makes the same check along y, for each x, with start y from 1 to 3.
			while (ll < pole_y) {
				var mm = 1;
				while (mm < pole_x-2) {
					string i1 = string.Empty;
					string i2 = string.Empty;
					string i3 = string.Empty;
					if (GameObject.Find(ll.ToString()+"_"+mm.ToString())) i1 = ((name_box)GameObject.Find(ll.ToString()+"_"+mm.ToString()).GetComponent(typeof(name_box))).name_box_num;
					if (GameObject.Find(ll.ToString()+"_"+(mm+1).ToString())) i2 = ((name_box)GameObject.Find(ll.ToString()+"_"+(mm+1).ToString()).GetComponent(typeof(name_box))).name_box_num;
					if (GameObject.Find(ll.ToString()+"_"+(mm+2).ToString())) i3 = ((name_box)GameObject.Find(ll.ToString()+"_"+(mm+2).ToString()).GetComponent(typeof(name_box))).name_box_num;				
					if ((i1 != string.Empty)&&(i2 != string.Empty)&&(i3 != string.Empty)) {
						if ((i1 == i2)&&(i1 == i3)) {
							sovp++;
							((name_box)GameObject.Find(ll.ToString()+"_"+mm.ToString()).GetComponent(typeof(name_box))).destr = true;
							((name_box)GameObject.Find(ll.ToString()+"_"+(mm+1).ToString()).GetComponent(typeof(name_box))).destr = true;
							((name_box)GameObject.Find(ll.ToString()+"_"+(mm+2).ToString()).GetComponent(typeof(name_box))).destr = true;
						}
					}
					mm++;
				}
				ll++;
			}
			// The scans above already ran on the swapped layout, so sovp shows whether the swap
			// made a run. With none, the two blocks trade positions back. Either way the selection
			// is cleared.
			if (perest) {
				if (sovp == 0) {
					hit_save = hit_first.collider.gameObject.transform.position;
					hit_first.collider.gameObject.transform.position = hit_two.collider.gameObject.transform.position;
					hit_two.collider.gameObject.transform.position = hit_save;
					hit_first = new RaycastHit2D();
					hit_two = new RaycastHit2D();
					push_1 = false;
					push_2 = false;
					perest=false;
				}else{
					//обнуляет и флаг перемещения сбрасывает на фолс
				hit_first = new RaycastHit2D();
				hit_two = new RaycastHit2D();
				push_1 = false;
				push_2 = false;
				perest=false;
				}
			}

		
			sovp = 0;
			if (Input.GetMouseButtonUp(0)) {
				if (!push_1) {
					Global.pere = false;
					// Tests the world point under the cursor for a collider.
					if (Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero)) {
						hit_first = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero);
						// A block named "off" can be hit but is never selected.
						if (hit_first.collider.gameObject.name != "off" ) push_1 = true;
					}else{
						hit_first = new RaycastHit2D();
						hit_two = new RaycastHit2D();
						push_1 = false;
						push_2 = false;
					}
				}else{
					if (Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero)){
						hit_two = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),-Vector2.zero);
						if (hit_two.collider.gameObject.name != "off" ) {
							Global.pere = true;
							
							
							// Keys are built from float positions as "x_y" strings. The second
							// block counts as adjacent only if its key equals one of the first
							// block's four orthogonal neighbours. For example, a first block at
							// (3,2) gives "2_2", "4_2", "3_1" and "3_3".
							var hact = hit_two.collider.gameObject.transform.position.x+"_"+hit_two.collider.gameObject.transform.position.y;
							var perv = (hit_first.collider.gameObject.transform.position.x-1)+"_"+hit_first.collider.gameObject.transform.position.y;
							var tret = (hit_first.collider.gameObject.transform.position.x+1)+"_"+hit_first.collider.gameObject.transform.position.y;
							var vtor = hit_first.collider.gameObject.transform.position.x+"_"+(hit_first.collider.gameObject.transform.position.y-1);
							var chet = hit_first.collider.gameObject.transform.position.x+"_"+(hit_first.collider.gameObject.transform.position.y+1);
							
							// Clicking the same block again clears the selection, while a
							// non-adjacent block becomes the new first selection.
							if (!hit_first.Equals(hit_two)) {
								if ((hact == perv)||(hact == tret)||(hact == vtor)||(hact == chet)) {
									// The swap is shown at once, and perest defers the
									// keep-or-undo decision to the next frame with a full grid.
									hit_save = hit_first.collider.gameObject.transform.position;
									hit_first.collider.gameObject.transform.position = hit_two.collider.gameObject.transform.position;
									hit_two.collider.gameObject.transform.position = hit_save;
									push_1 = false;
									push_2 = false;
									perest = true;
								}else{
									hit_first = hit_two;
									hit_two = new RaycastHit2D();
									push_1 = true;
									push_2 = false;
								}
							}else{
								hit_first = new RaycastHit2D();
								hit_two = new RaycastHit2D();
								push_1 = false;
								push_2 = false;
							}
						}
					}else{
						// Clicking empty space drops the whole selection.
						hit_first = new RaycastHit2D();
						hit_two = new RaycastHit2D();
						push_1 = false;
						push_2 = false;
					}
				}
			}
		}
	}
	
	public virtual void Main () {
	}

}
