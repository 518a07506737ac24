/*
 * Keeps the level scrolling and adds new blocks. Every frame each Runner_Obj under layer_1 gets an
 * x velocity of speed. When "NewBlock" arrives, a flag is set, and the next Update clones a random
 * prefab from blocks 15 units right of the last placed block.
 */
using UnityEngine;

public class Master_Runner : MonoBehaviour {
	
	public Transform[] blocks;
	public Transform layer_1;
	private bool addNewBlock_flag;
	private Transform lastObj;
	
	private int last_obj_num;
	
	private float pos  = 12f;
	
	private float speed = -6; 
	
	// Use this for initialization
	void Start () {
		// The last child found becomes lastObj, the anchor that the first new block is placed
		// after.
		Runner_Obj[] scripts = layer_1.GetComponentsInChildren<Runner_Obj>();
		for (int i = 0; i < scripts.Length; i++) {
			lastObj = scripts [i].transform;
			scripts [i].rigidbody.velocity = new Vector3 (speed, 0, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (addNewBlock_flag) {
			addNewBlock_flag = false;
			AddNewBlock();
		}
		Runner_Obj[] scripts = layer_1.GetComponentsInChildren<Runner_Obj>();
		for (int i = 0; i < scripts.Length; i++) {
			scripts [i].rigidbody.velocity = new Vector3 (speed, 0, 0);
		}
	}
	
	public float GetSpeed() {
		return speed;
	}
	
	/// <summary>
	/// Only sets a flag; the block is built in the next Update.
	/// </summary>
	private void NewBlock() {
		addNewBlock_flag = true;
	}
	
	private void AddNewBlock() {
		// Random.Range with floats can return its upper bound, so 0.01 is taken off to keep the
		// cast below blocks.Length. For example, 3 blocks give 0 to 2.99, which casts to 0, 1 or
		// 2.
		float bls_num = blocks.Length;
		bls_num -= 0.01f;
		int num = (int)Random.Range(0, bls_num);
		// A repeat of the previous index moves to the next one, wrapping to 0. With two or more
		// blocks this means the same block never comes twice in a row. Since last_obj_num starts
		// at 0, the first pick can't be index 0.
		if (num == last_obj_num) {
			num++;
			if (num >= blocks.Length) {
				num = 0;
			}
		}
		last_obj_num = num;
		GameObject newBlock = (GameObject)Instantiate(blocks[num].gameObject);
		newBlock.transform.parent = layer_1;
		newBlock.transform.position = new Vector3 (lastObj.position.x + 15f,0,0);
		newBlock.SetActive(true);
		lastObj = newBlock.transform;
	}
}
