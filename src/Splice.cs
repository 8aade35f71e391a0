using UnityEngine;

[System.Serializable]
public class Splice : MonoBehaviour{
	public Component m_joint; 
	public Component m_zapLight; 
	
	/// <summary>
	/// Powered pose: joint at 0 degrees and zap light moved to world x -3.35, z 1.58.
	/// </summary>
	public void OnActivated (){
		int angle = 0;
		var scale = m_joint.transform.eulerAngles;
		scale.x = angle;
		m_joint.transform.eulerAngles = scale;
		
		float aX = 3.35f * -1;
		var scaleX = m_zapLight.transform.position;
		aX = scaleX.x = aX;
		m_zapLight.transform.position = scaleX;
		
		float aZ = 1.58f;
		var scaleZ = m_zapLight.transform.position;
		aZ = scaleZ.z = aZ;
		m_zapLight.transform.position = scaleZ;
	}	
	
	/// <summary>
	/// Unpowered pose: joint tilted to 290 degrees and zap light at world x -6.32, z 4.3. These are
	/// world positions, so moving the prefab leaves the light behind.
	/// </summary>
	public void OnDeactivated (){
		int angle = 290;
		var scale = m_joint.transform.eulerAngles;
		scale.x = angle;
		m_joint.transform.eulerAngles = scale;
		
		float aX = 6.32f * -1;
		var scaleX = m_zapLight.transform.position;
		aX = scaleX.x = aX;
		m_zapLight.transform.position = scaleX;
		
		float aZ = 4.3f;
		var scaleZ = m_zapLight.transform.position;
		aZ = scaleZ.z = aZ;
		m_zapLight.transform.position = scaleZ;
	}
	
	public void Main (){
	}
}
