/*
 * Flickers its light, a second light and a plane's renderer together while m_enabled holds, with
 * on-phases up to 1/8 s and off-phases up to 1/4 s. Once the flag clears, all three end off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShockingEffect : MonoBehaviour {
	public Component m_zapPlane;
	public Component m_secondLight;
	public bool m_enabled = false;
	
	public void Start () {
		StartCoroutine(Shocker());
	}
	
	public IEnumerator Shocker() {
		float randomAngle;
		Vector3 oldAngles;
		while(m_enabled) {
			transform.light.enabled = !transform.light.enabled;
			m_secondLight.light.enabled = transform.light.enabled;
			m_zapPlane.renderer.enabled = transform.light.enabled;
			if(transform.light.enabled) {
				// Floor of Random.value times 4 gives 0 to 3 (4 only at exactly 1), so y is a
				// multiple of 180.
				randomAngle = Mathf.Floor((Random.value * 4)) * 180;
				oldAngles = m_zapPlane.transform.eulerAngles;
				oldAngles.y = randomAngle;
				m_zapPlane.transform.eulerAngles = oldAngles;
				yield return new WaitForSeconds(Random.value/8);
				}
			else {
				yield return new WaitForSeconds(Random.value/4);
				}
			}
		transform.light.enabled = false;
		m_secondLight.light.enabled = false;
		m_zapPlane.renderer.enabled = false;
		}
	
	public void Main (){
		
		}
	}
