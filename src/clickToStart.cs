/*
 * Waits five seconds after the scene starts, then lets a left mouse click load Level1. Start
 * returns a hand-built coroutine whose iterator yields a WaitForSeconds and, when resumed, sets
 * the owner's wait flag, which Update checks each frame.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class clickToStart : MonoBehaviour{
	private bool wait;
	public clickToStart()
	{
		wait = false;
	}

	// Use this for initialization
	public virtual IEnumerator Start(){
		return new StartDelayGenerator(this).GetEnumerator();
	}
	
	// Update is called once per frame
	public virtual void Update(){
		// Load next level when user clicks the mouse and the timer has expired.
		if((Input.GetMouseButtonDown(0) && wait)){
			// Clicks made before the delay ends are ignored because wait is still false.
			Application.LoadLevel("Level1");
		}
	}
	
	public virtual void Main(){
	}

	[System.Serializable]
	internal sealed class StartDelayGenerator : GenericGenerator<WaitForSeconds>
	{
		internal clickToStart Owner;
		
		public StartDelayGenerator(clickToStart self_)
		{
			Owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartDelayIterator(Owner);
		}

		[System.Serializable]
		internal sealed class StartDelayIterator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal clickToStart Owner;
			
			public StartDelayIterator(clickToStart self_)
			{
				Owner = self_;
			}
			
			/// <summary>
			/// Any state other than 1 or 2 yields the 5-second wait and moves to state 2. In state
			/// 2 the next call sets wait, marks state 1 and ends, and after that MoveNext keeps
			/// returning false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					Owner.wait = true;
					Yield(1, null);
					return false;
				}
				return Yield(2, new WaitForSeconds(5f));
			}
		}
	}
}
