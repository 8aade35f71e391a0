using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class CrosshairClicker : MonoBehaviour{
	public bool m_useCrosshair;
	public CrosshairClicker()
	{
		m_useCrosshair = true;
	}

	// Called every frame
	public virtual void OnGUI(){
		//// Handle a user click
		if (Event.current.type == EventType.MouseDown) { 
		
			// If crosshair is enabled, use the crosshairs position, otherwise, use the mouse position
			RaycastHit hit = default(RaycastHit);
			bool hasHit;

			if (m_useCrosshair)
			{
				// Crosshair mode casts straight ahead from this object's own transform, up to 1000
				// units; the mouse branch needs a camera component on the same object.
				hasHit = Physics.Raycast(transform.position, transform.forward, out hit, 1000);
			}
			else
			{
				hasHit = Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, 1000);
			}

			// Call "OnClick" on the object the user clicked on (if it exists)
			if (hasHit)
			{
				// DontRequireReceiver lets clicks on colliders without an OnClick handler pass
				// silently.
				UnityRuntimeServices.Invoke(hit.collider, "SendMessage", new object[]{"OnClick", null, SendMessageOptions.DontRequireReceiver}, typeof(MonoBehaviour));
			}
		} 
	}
	
	public virtual void Main(){
	}

}
