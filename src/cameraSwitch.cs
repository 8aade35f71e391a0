/*
 * Hands control between two FPSWalker characters and keeps a camera at a fixed offset from the one
 * in control. Holding z selects fat and holding x selects thin. If both are held, z wins. Only the
 * selected walker stays enabled.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class cameraSwitch : MonoBehaviour{
	public FPSWalker fatGuy;
	public FPSWalker thinGuy;
	public Transform fatCam;
	public Transform thinCam;
	public Transform cam;
	public bool fat;
	public cameraSwitch()
	{
		fat = false;
	}

	// Use this for initialization
	public virtual void Start(){
		if(!fat){
			fatGuy.enabled = false;
			thinGuy.enabled = true;
			cam.position = thinCam.position + new Vector3(-15f, 15f, -15f);
		}else{
			fatGuy.enabled = true;
			thinGuy.enabled = false;
			cam.position = fatCam.position + new Vector3(-15f, 15f, -15f);
		}
	}
	
	public virtual void Update(){
		if(Input.GetKey("z")){
			fatGuy.enabled = true;
			thinGuy.enabled = false;
			fat = true;
		}else{
			if(Input.GetKey("x")){
				fatGuy.enabled = false;
				thinGuy.enabled = true;
				fat = false;
			}
		}
		
		// Runs every frame so the camera follows its target: world offset -15 on x and z and +15
		// on y from the chosen camera anchor.
		if(fat)
			cam.position = fatCam.position + new Vector3(-15f, 15f, -15f);
		else
			cam.position = thinCam.position + new Vector3(-15f, 15f, -15f);
		
	}
	
	public virtual void Main(){
	}
}
