using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ActivationColorizer : MonoBehaviour{
	//Changes the color for on and off of the button.
	public Color m_colorOn;
	public Color m_colorOff;
	public ActivationColorizer()
	{
		m_colorOn = Color.red;
		m_colorOff = Color.blue;
	}
	
	// Use this for initialization
	public virtual void Start(){
		// Set the button color when the level starts
		if(RuntimeServices.ToBool(RuntimeServices.Invoke(GetComponent("Activatable"), "isActivated", new object[0]))){
			renderer.material.SetColor("_Color", m_colorOn);
		}else{
			renderer.material.SetColor("_Color", m_colorOff);
		}
	}
	
	public virtual void OnActivated(){
		// OnActivated and OnDeactivated only repaint; the state itself is kept by the Activatable
		// component.
		renderer.material.SetColor("_Color", m_colorOn);
	}
	
	public virtual void OnDeactivated(){
		renderer.material.SetColor("_Color", m_colorOff);
	}
	
	public virtual void Main(){
	}
}
