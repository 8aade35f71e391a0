/*
 * Plays the game through Program.Do, with the same typed commands a user enters, and checks what
 * the stubs keep: positions, angles, switch states, colours, played clips, drawn labels and the
 * loaded level. Every test begins with Program.Start, which rebuilds the world by loading Menu,
 * and all but one reach Level1 through InLevel1. Click turns an object's name into the pixel
 * Program.Pixel gives for it and types a click there, so the click lands on whatever box is
 * nearest along the camera's ray at that pixel. Time passes in 0.02 s frames, so each wait becomes
 * a whole number of frames.
 */
using System;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the levels as the start builds them, through its typed commands.
public abstract class Play {
	/// <summary>
	/// Output goes nowhere, so a misspelt command is skipped silently. An unreadable number throws
	/// FormatException, which Do doesn't catch, and fails the test.
	/// </summary>
	protected static void Type(params string[] lines){
		foreach (var line in lines)
			Program.Do(line, TextWriter.Null);
	}

	protected static void InLevel1(){
		Program.Start();
		// 5.1 s is 255 frames, past the menu's five seconds. The click loads Level1 at the end of
		// its frame, and 0.1 s more gives the level's scripts frames to start.
		Type("wait 5.1", "click 1 1", "wait 0.1");
	}

	protected static void Click(string name){
		// An unknown name makes Pixel fail on the null object, and Value throws where there is no
		// camera, as in Menu or End.
		var pixel = Program.Pixel(GameObject.Find(name)).Value;
		Type(FormattableString.Invariant($"click {pixel.x:0} {pixel.y:0}"));
	}

	protected static void WalkToPlatforms(){
		// Thin walks first, so z hands the walking to Fat. A frame moves 6 × 0.02 = 0.12 units, so
		// 2.4 s is 120 frames and 14.4 units, taking each from z 0 to 14.4. Then 0.2 s right moves
		// Thin 1.2 units to x 4.2.
		Type("key z", "key up 2.4", "key x", "key up 2.4", "key right 0.2");
	}

	protected static Transform Find(string name){
		return GameObject.Find(name).transform;
	}

	protected static bool On(string name){
		return RuntimeServices.ToBool(GameObject.Find(name).GetComponent<Activatable>().isActivated());
	}

	protected static bool Locked(string name){
		return RuntimeServices.ToBool(GameObject.Find(name).GetComponent<Activatable>().isLocked());
	}

	protected static Color Colour(string name){
		return GameObject.Find(name).GetComponent<Renderer>().material.color;
	}

	protected static float Leaf(string door, string side){
		return Find(door).Find("door " + side).eulerAngles.y;
	}
}

public class ScreenTests : Play {
	[Fact]
	public void TitleStartsLevel1OnAClickAfterFiveSeconds(){
		Program.Start();
		// 4.9 s is 245 frames, still short of five seconds; 0.2 s more passes them.
		Type("wait 4.9", "click 1 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Type("wait 0.2", "click 1 1");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenReturnsToMenuOnAClickAfterFiveSeconds(){
		InLevel1();
		WalkToPlatforms();
		// 3.1 s lets the finished level load End; 4.8 s more is still under five seconds there,
		// and 0.3 s more passes them.
		Type("wait 3.1", "wait 4.8", "click 1 1");
		Assert.Equal("End", Application.loadedLevelName);
		Type("wait 0.3", "click 1 1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}

public class CharacterTests : Play {
	[Fact]
	public void ZAndXSelectWhoWalksAndTheCameraFollows(){
		InLevel1();
		Type("key up 1");
		// One second is 50 frames of 0.12 units, 6 in all.
		Assert.Equal(6, Find("Thin").position.z, 0.01f);
		Assert.Equal(0, Find("Fat").position.z);
		Type("key z", "key up 1");
		Assert.Equal(6, Find("Fat").position.z, 0.01f);
		Assert.Equal(6, Find("Thin").position.z, 0.01f);
		Assert.Equal(-15f, (Find("Main Camera").position - Find("Fat").position).x, 0.01f);
		Type("key x", "key left 1");
		Assert.Equal(-3, Find("Thin").position.x, 0.01f);
		// Thin at x -3 puts the camera at -18, the same -15 offset it kept from Fat.
		Assert.Equal(-18f, Find("Main Camera").position.x, 0.01f);
	}

	[Fact]
	public void DoorSwitchAndSpliceReachOnlyWithinFiveUnits(){
		InLevel1();
		// Fat walks away; Thin stands exactly 5 units from the door switch.
		Type("key z", "key down 1");
		Click("Door Switch");
		Click("Splice");
		Assert.False(On("Door Switch"));
		Assert.False(On("Splice"));
		// Fat back at z 0 is 4 units from the door switch at (0, 4) and about 3.6 from the splice
		// at (-2, 3). At z -6 it was 10 and about 9.2 away.
		Type("key up 1");
		Click("Door Switch");
		Click("Splice");
		Assert.True(On("Door Switch"));
		Assert.True(On("Splice"));
	}

	[Fact]
	public void TrapStopsFatAndSoundsEveryFourSecondsUntilSwitchedOff(){
		InLevel1();
		AudioSource.played.Clear();
		Click("Trap Switch");
		Type("wait 4.1");
		// One alarm when the trap goes on and one more four seconds later.
		Assert.Equal(new[] {"alarm", "alarm"}, AudioSource.played);
		Type("key z", "key up 1");
		Assert.False(GameObject.Find("Fat").GetComponent<FPSWalker>().enabled);
		Assert.Equal(0, Find("Fat").position.z);
		Click("Trap Switch");
		Type("key up 1");
		Assert.Equal(6, Find("Fat").position.z, 0.01f);
	}
}

public class SwitchTests : Play {
	[Fact]
	public void ClickReachesOnlyTheObjectUnderTheMouse(){
		InLevel1();
		Type("click 5 5");
		Assert.False(On("Lock Button"));
		Click("Lock Button");
		Assert.True(On("Lock Button"));
	}

	[Fact]
	public void SwitchFlipsAndPaintsButNotWhileLocked(){
		InLevel1();
		Click("Zap Switch");
		Assert.False(On("Zap Switch"));
		Assert.Equal(Color.blue, Colour("Lock Button"));
		Click("Lock Button");
		Assert.Equal(Color.red, Colour("Lock Button"));
		Click("Lock Button");
		Assert.Equal(Color.blue, Colour("Lock Button"));
	}

	[Fact]
	public void LockButtonUnlocksZapSwitchAndOffRelocksIt(){
		InLevel1();
		Click("Lock Button");
		Assert.False(Locked("Zap Switch"));
		Click("Zap Switch");
		Assert.True(On("Zap Switch"));
		Click("Lock Button");
		Assert.False(On("Zap Switch"));
		Assert.True(Locked("Zap Switch"));
	}

	[Fact]
	public void DoorSwingsOpenWithASoundAndClosesOnTheNextPress(){
		InLevel1();
		Click("Door Switch");
		Assert.True(Locked("Door Switch"));
		Assert.Contains("door", AudioSource.played);
		Type("wait 2");
		// The eulerAngles setter wraps angles into 0 to 360, so -90 and 270 read the same.
		Assert.Equal(90, Leaf("Door", "left"));
		Assert.Equal(270, Leaf("Door", "right"));
		Assert.False(Locked("Door Switch"));
		Click("Door Switch");
		Type("wait 2");
		Assert.Equal(0, Leaf("Door", "left"));
		Assert.Equal(0, Leaf("Door", "right"));
	}

	[Fact]
	public void GateOpensOnlyWhileTheSpliceIsConnected(){
		InLevel1();
		Click("Gate Switch");
		Type("wait 2");
		Assert.Equal(0, Leaf("Gate", "left"));
		Click("Splice");
		Click("Gate Switch");
		Type("wait 2");
		Assert.Equal(90, Leaf("Gate", "left"));
		Assert.Equal(270, Leaf("Gate", "right"));
		Assert.Contains("gate", AudioSource.played);
	}
}

public class PowerTests : Play {
	[Fact]
	public void ZapperFlickersAndPowersTheJointsWhileOn(){
		InLevel1();
		Click("Lock Button");
		Click("Zap Switch");
		Assert.True(On("Joint 1") && On("Joint 2") && On("Joint 3"));
		Assert.Equal(Color.green, Colour("Splice"));
		var light = GameObject.Find("Zapper").GetComponent<Light>();
		bool lit = false, dark = false;
		// Each wait is one frame, so 100 samples cover 2 s, and the light must be seen both lit
		// and dark.
		for (int frame = 0; frame < 100; frame++) {
			Type("wait 0.02");
			lit |= light.enabled;
			dark |= !light.enabled;
		}
		Assert.True(lit && dark);
		Click("Zap Switch");
		Type("wait 1");
		Assert.False(light.enabled || GameObject.Find("Zap Light").GetComponent<Light>().enabled || GameObject.Find("Zap Plane").GetComponent<Renderer>().enabled);
		Assert.False(On("Joint 1") || On("Joint 2") || On("Joint 3"));
		Assert.Equal(Color.red, Colour("Splice"));
	}

	[Fact]
	public void SpliceTurnsItsJointAndPassesPowerToTheWireWhileConnected(){
		InLevel1();
		Click("Splice");
		Assert.Equal(0, Find("Splice Joint").eulerAngles.x);
		Assert.Equal(-3.35f, Find("Zap Light").position.x);
		Assert.Equal(1.58f, Find("Zap Light").position.z);
		Assert.False(On("Wire"));
		Click("Lock Button");
		Click("Zap Switch");
		Assert.True(On("Wire"));
		Click("Splice");
		Assert.Equal(290, Find("Splice Joint").eulerAngles.x);
		Assert.Equal(-6.32f, Find("Zap Light").position.x);
		Assert.Equal(4.3f, Find("Zap Light").position.z);
		Assert.False(On("Wire"));
	}

	[Fact]
	public void AWireTurnedOffByItsPowerSourceTurnsRed(){
		InLevel1();
		// Puts a second wire between the splice and the first wire: the splice's link now leads
		// here, and this link's source is the splice.
		var wire = new GameObject("Second Wire");
		wire.AddComponent<Activatable>();
		wire.AddComponent<Renderer>();
		var link = wire.AddComponent<ColorLink>();
		link.m_powerSource = Find("Splice");
		link.m_nextWire = Find("Wire");
		GameObject.Find("Splice").GetComponent<ColorLink>().m_nextWire = link;
		Click("Lock Button");
		Click("Zap Switch");
		Click("Splice");
		Assert.Equal(Color.green, Colour("Second Wire"));
		Click("Splice");
		Assert.Equal(Color.red, Colour("Second Wire"));
	}
}

public class TimerTests : Play {
	[Fact]
	public void TimerCountsDownToTheBestMedalLeftThenFails(){
		InLevel1();
		var timer = GameObject.Find("Timer").GetComponent<GUIText>();
		// InLevel1 already leaves level time at 0.1 s, so these checks fall at 2.1, 32.1, 47.1 and
		// 62.1 s.
		Type("wait 2");
		Assert.StartsWith("Gold : ", timer.text);
		Type("wait 30");
		Assert.StartsWith("Silver : ", timer.text);
		Type("wait 15");
		Assert.StartsWith("Bronze : ", timer.text);
		Type("wait 15");
		Assert.Equal("Failure", timer.text);
	}

	[Fact]
	public void BothOnTheirPlatformsAwardTheMedalThenLoadEnd(){
		InLevel1();
		WalkToPlatforms();
		// The walk is 1 + 120 + 1 + 120 + 10 = 252 frames, so with InLevel1's 0.1 s the level ends
		// at about 5.14 s, which the test expects to be Gold.
		Assert.EndsWith("seconds, awarded Gold", GameObject.Find("Timer").GetComponent<GUIText>().text);
		Assert.Contains("gold", AudioSource.played);
		Assert.Equal("medal", Assert.Single(GUI.drawn).name);
		Type("wait 2.9");
		Assert.Equal("Level1", Application.loadedLevelName);
		Type("wait 0.2");
		Assert.Equal("End", Application.loadedLevelName);
	}

	[Fact]
	public void TooLateReloadsTheLevel(){
		InLevel1();
		// 61.1 s plus the walk's 5.04 s is past 62.1 s, when the timer already shows Failure.
		Type("wait 61");
		WalkToPlatforms();
		Assert.Contains("failure", AudioSource.played);
		Type("wait 3.1");
		Assert.Equal("Level1", Application.loadedLevelName);
		// The level was built again, so its time started over from 0.
		Assert.True(Time.timeSinceLevelLoad < 1);
	}
}
