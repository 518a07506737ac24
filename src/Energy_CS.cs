/*
 * This shows energy as a row of battery icons. SetBatteries must run first: it spawns num children
 * named Battery_0, Battery_1 and so on, and records the count. ReduceEnergy and SetEnergy then
 * find those children by name and send SetFull to the first n and SetEmpty to the rest.
 */
using UnityEngine;

public class Energy_CS : MonoBehaviour {
	
	public Transform batt;
	
	private int batteries_num;
	
	private int actual_batteries;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	public void SetBatteries(int num)	{
		
		batteries_num = num;
		actual_batteries = num;
		
        for(int i=0; i<num; i++){
			
			// localPosition is set again after parenting, so icon i sits 40*i units along x from
			// this object.
			Vector3 pos = new Vector3(40*i, 0, 0);
            Transform spawned = (Transform)Instantiate(batt, pos, Quaternion.identity);
            spawned.parent = gameObject.transform;
            spawned.localScale = new Vector3(0.2f, 0.2f, 0.2f);
			spawned.localPosition = pos;
			spawned.name = "Battery_"+i;
			
		}
		
	}
	
	public void ReduceEnergy(int val)	{
		
		// For example, with 3 batteries and 2 left, a hit of 5 gives max(-3, 0) = 0, so all three
		// are sent SetEmpty.
		actual_batteries = Mathf.Max(actual_batteries - val, 0);
		// At zero this loop does nothing and every battery is shown empty.
		for(int i=0; i<actual_batteries; ++i)	{
			
			Transform _battA = transform.Find("Battery_"+i);
			_battA.SendMessage("SetFull");
			
		}
		
		for(int i=actual_batteries; i<batteries_num; ++i)	{
			
			Transform _battB = transform.Find("Battery_"+i);
			_battB.SendMessage("SetEmpty");
			
		}
		
	}
	
	public void SetEnergy(int val)	{
		
		// Unlike ReduceEnergy, this leaves actual_batteries unchanged, so a later ReduceEnergy
		// subtracts from the last stored count.
		for(int i=0; i<val; ++i)	{
			
			Transform _battA = transform.Find("Battery_"+i);
			_battA.SendMessage("SetFull");
			
		}
		
		for(int i=val; i<batteries_num; ++i)	{
			
			Transform _battB = transform.Find("Battery_"+i);
			_battB.SendMessage("SetEmpty");
			
		}
		
	}
	
}
