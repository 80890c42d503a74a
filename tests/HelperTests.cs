// The small helpers and asset pieces through the example's scenes.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : GameTest
{
	void StartGame () { Do ("click NewGame", "type StudioName Pixel Forge", "type PlayerName Ada", "click StartGame", "wait 1"); }

	[Fact]
	public void AchievementsSignInAndShow_DisabTurnsThemOff ()
	{
		Social.Requests.Clear ();
		_OnlineHandler.IsInitialized = false;
		_OnlineHandler.disab = true;
		Do ("click Achievements");
		Assert.Empty (Social.Requests);
		_OnlineHandler.disab = false;
		Do ("click Achievements");
		_OnlineHandler.logAchievement (2);
		_OnlineHandler.disab = true;
		_OnlineHandler.logAchievement (3);
		_OnlineHandler.disab = false;
		Assert.Equal (new[] { "sign in", "show achievements", "report " + _OnlineHandler.iosachs[2] + " 100%" }, Social.Requests);
	}

	[Theory, InlineData (0), InlineData (12)]
	public void MusicPlaysAtAThirdOfTheSetting_NoneAtZero (int slider)
	{
		Do ("click Settings", "set MusicVolume " + slider);
		Host.Start ();
		keepAlive music = Object.FindObjectOfType<keepAlive> ();
		if (slider == 0) Assert.Null (music);
		else { Assert.True (music.src.isPlaying); Assert.Equal (0.2f, music.src.volume, 3); }
	}

	[Fact]
	public void ConfirmRowSlidesWhilePaused_ArrowsStopAtTheirBounds ()
	{
		StartGame ();
		LayoutElement row = Host.Find ("ConfirmCancelButtons").GetComponent<LayoutElement> ();
		Do ("click Pause", "click ConfirmFirst", "wait 0.3");
		Assert.Equal (55f, row.preferredHeight);
		Assert.True (Host.Find ("RowConfirm").GetComponent<Button> ().interactable);
		Do ("click RowCancel", "wait 0.3", "click ArrowRight", "click ArrowRight");
		Assert.Equal (0f, row.preferredHeight);
		Assert.False (Host.Find ("ArrowRight").GetComponent<Button> ().interactable);
		Do ("click ArrowReset");
		Assert.False (Host.Find ("ArrowLeft").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void AnimatorStatesMoveTheSeatAndRaiseStanding ()
	{
		StartGame ();
		Do ("click PlaySitDown", "click PlaySitDown", "click PlayStandUp");
		Assert.Equal (0.86f, Host.Find ("Seat").transform.position.z, 3);
		Assert.True (Host.Find ("Avatar").GetComponent<Animator> ().GetBool ("standing"));
	}

	[Fact]
	public void PlaybackDemosDriveTheClip ()
	{
		StartGame ();
		Playback clip = Host.Find ("Clip").GetComponent<Playback> ();
		Do ("set ShowTextureDemo true", "gui Play", "wait 1", "gui Pause", "wait 1");
		Assert.Equal ("GUI: frame4 | Play | Pause", Show ("GUI"));
		Do ("click ClipStop", "set ShowTextureDemo false", "set ShowMaterialDemo true", "gui Loop");
		Assert.False (clip.IsPlaying);
		Assert.True (clip.loop);
	}

	[Fact]
	public void LightmapConfigDuplicateCopiesArraysAndProbes ()
	{
		var night = new Quarivio.LightmapConfig { name = "Night", farLightmaps = new[] { new Texture2D () }, probesCoeff = new[] { new Quarivio.SH2 () }, lightmapCoords = new[] { new Quarivio.LightmapCoordinates { index = 2 } } };
		var copy = night.Duplicate ();
		Assert.Equal ("Night_copy", copy.name);
		Assert.NotSame (night.farLightmaps, copy.farLightmaps);
		Assert.Same (night.farLightmaps[0], copy.farLightmaps[0]);
		Assert.NotSame (night.probesCoeff[0].coefficients, copy.probesCoeff[0].coefficients);
		Assert.Equal (2, Assert.Single (copy.lightmapCoords).index);
	}

	[Fact]
	public void I2CallbackFromACoroutineFillsThePlayerColour ()
	{
		var note = new GameObject ("Note").AddComponent<I2.Loc.CallbackNotification> ();
		I2.Loc.Localize.MainTranslation = "You are {PLAYER_COLOR}";
		I2.CoroutineManager.Start (Later (new I2.Loc.EventCallback { Target = note, MethodName = "OnModifyLocalization" }));
		Do ("wait 0.1");
		Assert.Equal ("You are Red", I2.Loc.Localize.MainTranslation);
	}

	static IEnumerator Later (I2.Loc.EventCallback callback) { yield return null; callback.Execute (); }
}
