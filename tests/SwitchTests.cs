using UnityEngine;
using Xunit;

public class SwitchTests {
	[Fact]
	public void ClickedSwitchFlipsAndTellsItsScriptsUnlessLocked(){
		GameObject.all.Clear();
		var button = new GameObject("Button");
		var paint = button.AddComponent<Renderer>().material;
		var state = button.AddComponent<Activatable>();
		button.AddComponent<ActivationToggle>();
		button.AddComponent<ActivationColorizer>();
		Engine.Frame();
		Assert.Equal(Color.blue, paint.color);

		button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(true, state.isActivated());
		Assert.Equal(Color.red, paint.color);
		button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(Color.blue, paint.color);

		state.setLocked(true);
		button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(false, state.isActivated());
	}
}
