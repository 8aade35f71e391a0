/*
 * Swings the two leaves of a double door, found by child name in Start, whenever its Activatable
 * flips either way. openDoor plays a sound and turns the leaves in opposite directions, 90 steps
 * of one degree with 0.01 s waits. It then toggles open and unlocks.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class OpenDualDoor : MonoBehaviour{
	public GameObject door;
	public bool open = false;
	private object left;
	private object right;
	public AudioClip sound;
	
	public void Start (){
		left = door.transform.Find("door left");
		right = door.transform.Find("door right");
		}
	
	public void OnActivated (){
		// Locking first makes setActivated ignore further toggles, so a new toggle cannot start a
		// second swing partway through.
		UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {true}, typeof(MonoBehaviour));
		StartCoroutine("openDoor");
		}
	public void OnDeactivated (){
		UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {true}, typeof(MonoBehaviour));
		StartCoroutine("openDoor");
		}
		
	public IEnumerator openDoor() {
		audio.PlayOneShot(sound);
		// open records the current pose, so when it is true the turns reverse the earlier swing,
		// and the flag flips only after the loop ends.
		if ((open == true)) {
			var step = 0;
			while((step++ < 90)) {
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(left, "transform"), "Rotate", new object[] {new Vector3(0, -1, 0)}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(right, "transform"), "Rotate", new object[] {new Vector3(0, 1, 0)}, typeof(MonoBehaviour));
				yield return new WaitForSeconds(0.01f);
				}
			open = false;
			}
		else{
			var step = 0;
			while((step++ < 90)) {
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(left, "transform"), "Rotate", new object[] {new Vector3(0, 1, 0)}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(RuntimeServices.GetProperty(right, "transform"), "Rotate", new object[] {new Vector3(0, -1, 0)}, typeof(MonoBehaviour));
				yield return new WaitForSeconds(0.01f);
				}
			open = true;
			}
		
		UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {false}, typeof(MonoBehaviour));
		}
	
	public void Main (){}
	}
