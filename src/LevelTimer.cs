/*
 * Uses its own position as three time limits (x gold, y silver, z bronze), counted from one second
 * after level load. OnGUI shows the time left before the next limit still reachable, and end
 * writes the final grade and plays one of four clips.
 */
using UnityEngine;

[System.Serializable]
public class LevelTimer : MonoBehaviour{
	public GUIText timer;
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip sound3;
	public AudioClip sound4;
	
	public void OnGUI(){
		var elapsed = (Time.timeSinceLevelLoad-1);
		// Nothing is written during the first second, while elapsed is zero or negative.
		if ((elapsed>0)) {
			if ((elapsed<transform.position.x)) {
				// For example, x 10 with elapsed 3.5 shows "Gold : 6.5".
				timer.text = "Gold : "+((transform.position.x-elapsed).ToString());
			}
			else{
				if ((elapsed<transform.position.y)) {
					timer.text = "Silver : "+((transform.position.y-elapsed).ToString());
				}
				else if ((elapsed<transform.position.z)) {
					timer.text = "Bronze : "+((transform.position.z-elapsed).ToString());
				}
				else{
					timer.text = "Failure";
				}
			}
		}
		}
	
	public void end (){
		var elapsed = (Time.timeSinceLevelLoad-1);
		if ((elapsed<transform.position.x)) {
			audio.PlayOneShot(sound1);
			timer.text = elapsed+" seconds, awarded Gold";
		}
		else{
			if ((elapsed<transform.position.y)) {
				audio.PlayOneShot(sound2);
				timer.text = elapsed+" seconds, awarded Silver";
			}
			else if ((elapsed<transform.position.z)) {
				audio.PlayOneShot(sound3);
				timer.text = elapsed+" seconds, awarded Bronze";
			}
			else{
				audio.PlayOneShot(sound4);
				timer.text = "Failure";
			}
		}
		}
	
	public void Main (){}
}
