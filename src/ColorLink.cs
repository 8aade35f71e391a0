/*
 * Colours a wire segment green or red and passes power on to the next segment's Activatable, so a
 * row of these forms a chain. Start colours from this object's own state, while later activation
 * messages recolor from the power source's state instead.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ColorLink : MonoBehaviour{
	public Color m_colorOn = Color.green;
	public Color m_colorOff = Color.red;
	public Component m_powerSource;
	public Component m_nextWire;
	
	public void Start (){
		if (RuntimeServices.ToBool(RuntimeServices.Invoke(GetComponent("Activatable"), "isActivated", new object[0]))) {renderer.material.SetColor("_Color", m_colorOn);}
		else{renderer.material.SetColor("_Color", m_colorOff);}
	}
	
	public void OnActivated (){
		Recolor();
	}
	public void OnDeactivated (){
		Recolor();
		// Runs after Recolor, so the next segment ends up off whatever Recolor sent it.
		UnityRuntimeServices.Invoke(m_nextWire.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		}
	
	public void Recolor (){
		if (RuntimeServices.ToBool(RuntimeServices.Invoke(m_powerSource.GetComponent("Activatable"), "isActivated", new object[0]))) {
			renderer.material.SetColor("_Color", m_colorOn);
			UnityRuntimeServices.Invoke(m_nextWire.GetComponent("Activatable"), "setActivated", new object[] {true}, typeof(MonoBehaviour));
			// With the source on, the next segment follows this segment's own state, so a
			// switched-off link stops power going further down the chain.
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(GetComponent("Activatable"), "isActivated", new object[0]))){
				UnityRuntimeServices.Invoke(m_nextWire.GetComponent("Activatable"), "setActivated", new object[] {true}, typeof(MonoBehaviour));
			}
			else{
				UnityRuntimeServices.Invoke(m_nextWire.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
			}
		}
		else{
			renderer.material.SetColor("_Color", m_colorOff);
			UnityRuntimeServices.Invoke(m_nextWire.GetComponent("Activatable"), "setActivated", new object[] {false}, typeof(MonoBehaviour));
		}
	}
	
	public void Main (){
		
	}
}
