/*
 * Loads the "Menu" scene on a left click, but only after Start's five-second wait has set the
 * flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ClickToRestart : MonoBehaviour{
	bool wait;
	
	public ClickToRestart() {
		wait = false;
	}
	
	public IEnumerator Start(){
		yield return new WaitForSeconds(5);
		wait=true;
	}
	
	public void Update (){
		if (Input.GetMouseButtonDown(0) && wait)
			Application.LoadLevel("Menu");
	}
	
	public void Main() {}
}
