/*
 * Swings the same kind of double door, but only while the Activatable on splice is activated. A
 * toggle that arrives while the splice is off still changes this object's state, but the leaves
 * stay still. Each move locks this object's Activatable, turns both leaves 90 single-degree steps
 * in opposite directions, flips open, then unlocks.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class OpenDualDoorCustom : MonoBehaviour{
	public GameObject door;
	public bool open = false;
	private object left;
	private object right;
	public AudioClip sound;
	public Component splice;
	
	public void Start (){
		left = door.transform.Find("door left");
		right = door.transform.Find("door right");
		}
	
	public void OnActivated (){
		// When the splice is off, nothing is locked or started, so the next toggle is accepted as
		// usual.
		if (RuntimeServices.ToBool(RuntimeServices.Invoke(splice.GetComponent("Activatable"), "isActivated", new object[0]))) {
			UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {true}, typeof(MonoBehaviour));
			StartCoroutine("openDoor");
		}
		}
	public void OnDeactivated (){
		if (RuntimeServices.ToBool(RuntimeServices.Invoke(splice.GetComponent("Activatable"), "isActivated", new object[0]))) {
			UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {true}, typeof(MonoBehaviour));
			StartCoroutine("openDoor");
			}
		}
		
	public IEnumerator openDoor() {
		audio.PlayOneShot(sound);
		// The direction comes from open, not from the Activatable state: when open is true, the
		// left leaf turns -1 degree per step.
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
		// Unlocking only after the last step lets the next toggle through.
		UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setLocked", new object[] {false}, typeof(MonoBehaviour));
		}
	
	public void Main (){}
	}
