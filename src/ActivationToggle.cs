using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ActivationToggle : MonoBehaviour{
	/// <summary>
	/// Flips the current state; nothing happens while the Activatable is locked.
	/// </summary>
	public void OnClick(){
		UnityRuntimeServices.Invoke(this.GetComponent("Activatable"), "setActivated", new object[] {!RuntimeServices.ToBool(RuntimeServices.Invoke(this.GetComponent("Activatable"), "isActivated", new object[0]))}, typeof(MonoBehaviour));
	}
	
	public void Main (){}
	}
