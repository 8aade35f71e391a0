/*
 * Toggles the Activatable component on this object when it is clicked, but only if the object
 * named Fat or the object named Thin is within m_reach of it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ActivationToggle2 : MonoBehaviour{
	public int m_reach;
	public ActivationToggle2()
	{
		m_reach = 5;
	}
	
	public virtual void OnClick(){
		Vector3 fatPos = GameObject.Find("Fat").transform.position;
		Vector3 thinPos = GameObject.Find("Thin").transform.position;
		float fatDistance = (fatPos - transform.position).magnitude;
		float thinDistance = (thinPos - transform.position).magnitude;

		// The check uses strict less-than on straight-line distance, so with m_reach 5 a player
		// 5.0 units away does not toggle but one 4.9 away does.
		if(fatDistance < m_reach || thinDistance < m_reach)
		{
			UnityRuntimeServices.Invoke(GetComponent("Activatable"), "setActivated", new object[]{!RuntimeServices.ToBool(RuntimeServices.Invoke(GetComponent("Activatable"), "isActivated", new object[0]))}, typeof(MonoBehaviour));
		}
	}
	
	public virtual void Main(){
	}
}
