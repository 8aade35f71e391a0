/*
 * Holds a boxed on/off state and a lock flag, seeded from the two inspector booleans in Start.
 * setActivated ignores changes while locked or when the value is unchanged; otherwise it sends
 * OnActivated or OnDeactivated to the GameObject's other components.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class Activatable : MonoBehaviour{
	public bool StartActivated = false;
	public bool StartLocked = false;
	private object m_isActivated;
	private object m_isLocked;
	
	public void Start (){
		m_isActivated = StartActivated;
		m_isLocked = StartLocked;
	}
	
	public object isActivated(){
		return m_isActivated;
	}
	
	public object isLocked(){
		return m_isLocked;
	}
	
	public void setLocked(object state){
		m_isLocked = state;
	}
	
	public void setActivated(object state){
		if(RuntimeServices.ToBool(m_isLocked) || RuntimeServices.EqualityOperator(state, m_isActivated))
			return;
		else{
			m_isActivated = state;
			if(RuntimeServices.ToBool(m_isActivated))
			{
				// DontRequireReceiver lets objects with no handler carry this component without
				// error.
				SendMessage("OnActivated", null, SendMessageOptions.DontRequireReceiver);
				return;
			}
			else
			{
				SendMessage("OnDeactivated", null, SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
	}
	
	public void Main (){}
}
