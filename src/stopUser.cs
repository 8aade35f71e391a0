/*
 * While activated, it disables the FPSWalker on user and repeats a sound every four seconds.
 * Update disables the walker again whenever user is below y 1.4. Deactivation re-enables the
 * walker.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class stopUser : MonoBehaviour{
	public GameObject user;
	public bool open = false;
	public AudioClip sound;
	
	public void Update(){
		if (open) {if (user.transform.position.y<1.4f) {RuntimeServices.SetProperty(user.GetComponent("FPSWalker"), "enabled", false);}}
		}
		
	public void OnActivated (){
		open = true;
		// Stopping first keeps repeated activations from running two sound loops.
		StopAllCoroutines();
		StartCoroutine("playSound");
		RuntimeServices.SetProperty(user.GetComponent("FPSWalker"), "enabled", false);
		}
	public void OnDeactivated (){
			open = false;
			RuntimeServices.SetProperty(user.GetComponent("FPSWalker"), "enabled", true);
		
		}
		
	public IEnumerator playSound() {
		
		while (open) {
			audio.PlayOneShot(sound);
			yield return new WaitForSeconds(4);
		}
		
		}
	
	public void Main (){}
	}
