// Stand-in for the walker script from Unity's standard assets: while enabled, the arrow keys move
// its object along the ground.
using UnityEngine;

public class FPSWalker : MonoBehaviour {
	public float speed = 6f;

	public void Update(){
		float right = (Input.GetKey("right") ? 1 : 0) - (Input.GetKey("left") ? 1 : 0);
		float forward = (Input.GetKey("up") ? 1 : 0) - (Input.GetKey("down") ? 1 : 0);
		transform.position = transform.position + new Vector3(right, 0, forward) * (speed * Time.deltaTime);
	}
}
