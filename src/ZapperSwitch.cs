/*
 * Drives a zapper circuit. Activation enables the ShockingEffect flicker, switches three joints on
 * and has the splice's ColorLink recolor. Deactivation clears the flicker flag, switches the
 * joints off and recolors the splice.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ZapperSwitch : MonoBehaviour{
	public Component m_zapper; 
	public Component m_firstJoint; 
	public Component m_secondJoint; 
	public Component m_thirdJoint; 
	public Component m_splice; 
	
	/// <summary>
	/// The zapper is re-enabled and Start called again, because its Shocker loop exits for good
	/// once m_enabled goes false; a loop still in its wait is stopped first, so only one flickers.
	/// </summary>
	public void OnActivated (){
		RuntimeServices.SetProperty(m_zapper.GetComponent("ShockingEffect"), "m_enabled", true);
		UnityRuntimeServices.Invoke(m_zapper.GetComponent("ShockingEffect"), "StopAllCoroutines", new object[0], typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_zapper.GetComponent("ShockingEffect"), "Start", new object[0], typeof(MonoBehaviour));
		
		// Each joint's Activatable sends its own messages, and a joint already in that state is
		// skipped by setActivated.
		UnityRuntimeServices.Invoke(m_firstJoint.GetComponent("Activatable"), "setActivated", new object[] {true}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_secondJoint.GetComponent("Activatable"), "setActivated", new object[] {true}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_thirdJoint.GetComponent("Activatable"), "setActivated", new object[] {true}, typeof(MonoBehaviour));
		// Recolor reads the splice's power source again and pushes the result to its next wire,
		// even when the splice's own state did not change.
		UnityRuntimeServices.Invoke(m_splice.GetComponent("ColorLink"), "Recolor", new object[0], typeof(MonoBehaviour));
	}
	
	public void OnDeactivated (){
		// Only the flag is cleared: the running Shocker loop sees it after its current wait and
		// then turns the lights off.
		RuntimeServices.SetProperty(m_zapper.GetComponent("ShockingEffect"), "m_enabled", false);
		
		UnityRuntimeServices.Invoke(m_firstJoint.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_secondJoint.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_thirdJoint.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(m_splice.GetComponent("ColorLink"), "Recolor", new object[0], typeof(MonoBehaviour));
	}
	
	public void Main (){}
}
