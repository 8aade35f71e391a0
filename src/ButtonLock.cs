/*
 * Ties another object's Activatable to this one: activating here unlocks it, and deactivating
 * first switches it off and only then locks it, since setActivated is ignored while locked.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ButtonLock : MonoBehaviour{
	public Component butt;
	
	public void OnActivated(){
		UnityRuntimeServices.Invoke(butt.GetComponent("Activatable"), "setLocked", new object[] {false}, typeof(MonoBehaviour));
	}
	
	public void OnDeactivated (){
		UnityRuntimeServices.Invoke(butt.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(butt.GetComponent("Activatable"), "setLocked", new object[] {true}, typeof(MonoBehaviour));
	}
	
	public void Main (){
		
	}
		
}
