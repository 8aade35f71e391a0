/*
 * Sets fixed poses: on activation the joint's x rotation goes to 0 and the light to one x/z spot,
 * and on deactivation to 290 and another spot, keeping y.
 */
using UnityEngine;

[System.Serializable]
public class Splice : MonoBehaviour{
	public Component m_joint; 
	public Component m_zapLight; 
	
	public void OnActivated (){
		var angles = m_joint.transform.eulerAngles;
		// eulerAngles and position return struct copies, so each is edited locally and assigned
		// back.
		angles.x = 0;
		m_joint.transform.eulerAngles = angles;
		
		var position = m_zapLight.transform.position;
		position.x = -3.35f;
		m_zapLight.transform.position = position;
		
		position = m_zapLight.transform.position;
		position.z = 1.58f;
		m_zapLight.transform.position = position;
	}	
	
	public void OnDeactivated (){
		var angles = m_joint.transform.eulerAngles;
		angles.x = 290;
		m_joint.transform.eulerAngles = angles;
		
		var position = m_zapLight.transform.position;
		position.x = -6.32f;
		m_zapLight.transform.position = position;
		
		position = m_zapLight.transform.position;
		position.z = 4.3f;
		m_zapLight.transform.position = position;
	}
	
	public void Main (){
	}
}
