/*
 * Each frame checks whether both characters stand inside boxes around their platforms. The first
 * frame they do, it grades the elapsed time into a medal, ends and disables the LevelTimer, and
 * shows a picture. After three seconds it loads the next level on any medal, or reloads the
 * current one on "Failure".
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class LevelDone : MonoBehaviour{
	public Transform fatGuy;
	public Transform fatPlatform;
	public Transform thinGuy;
	public Transform thinPlatform;
	public Texture2D pic;
	public string level;
	public Transform timer;
	private bool win = false;
	private float time = 0f;
	private string medal = "Failure";
	
	public void Update(){
		object levelTimer;
		if (((fatPlatform.position.x-2)<fatGuy.position.x) && ((fatPlatform.position.x+2)>fatGuy.position.x) && ((fatPlatform.position.y-2)<fatGuy.position.y) && ((fatPlatform.position.y+2)>fatGuy.position.y) && ((fatPlatform.position.z-2)<fatGuy.position.z) && ((fatPlatform.position.z+2)>fatGuy.position.z)) {
		// The thin character's box is offset upward, from 1 below to 3 above the platform in y,
		// against ±2 for the other box.
		if (((thinPlatform.position.x-2)<thinGuy.position.x) && ((thinPlatform.position.x+2)>thinGuy.position.x) && ((thinPlatform.position.y-1)<thinGuy.position.y) && ((thinPlatform.position.y+3)>thinGuy.position.y) && ((thinPlatform.position.z-2)<thinGuy.position.z) && ((thinPlatform.position.z+2)>thinGuy.position.z)) {
			if ((win == false)){
				// The timer's position holds the limits, x gold, y silver, z bronze: time 12 with
				// x 10 and y 15 gives Silver.
				time=(Time.timeSinceLevelLoad-1);
				if ((time<timer.position.x)) {
					medal = "Gold";
				}
				else if ((time<timer.position.y)) {
					medal = "Silver";
				}
				else{
					if ((time<timer.position.z)) {
						medal = "Bronze";
					}
				}
				levelTimer = timer.GetComponent("LevelTimer");
				UnityRuntimeServices.Invoke(levelTimer, "end", new object[0], typeof(MonoBehaviour));
				RuntimeServices.SetProperty(levelTimer, "enabled", false);
			}
			win = true;
			StartCoroutine_Auto(load());
			}
		}
		}
		
	public void OnGUI (){
		if ((win == true)){
			GUI.Label(new Rect(-20, 30, pic.width, pic.height), pic);
		}
		}
		
	public IEnumerator load() {
		var countdown = 3;
		while ((countdown-- > 0)) {
			yield return new WaitForSeconds(1);
		}
		if ((medal != "Failure")){
			Application.LoadLevel(level);
		}
		else{
			Application.LoadLevel(Application.loadedLevel);
		}
		}
		
	public void Main (){Object.DontDestroyOnLoad(pic);}
	}
