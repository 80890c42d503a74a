// Game scene, small helpers and asset pieces: no screen of this game holds them, so they
// sit under "Demos". The immediate-mode demos start hidden; their Show<name> toggle turns each on.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>
	/// Every piece hangs under the one Demos root, so "show Demos" lists the texts of the active
	/// pieces, and each piece is reached by its own name.
	/// </summary>
	static partial void Helpers ()
	{
		GameObject demos = Go ("Demos");
		Text fps = Go<Text> ("FPS", demos);
		// FPSText is a non-public instance field, so it is set through reflection on the freshly
		// added bl_FramesPerSeconds. If the field is renamed or made static, GetField returns null
		// and the SetValue call throws a NullReferenceException.
		typeof (bl_FramesPerSeconds).GetField ("FPSText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (fps.gameObject.AddComponent<bl_FramesPerSeconds> (), fps);

		// The first button calls FirstClick and shows "Delete". The ConfirmCancelButtons child
		// holds confirm then cancel, in that order in ButtonObjs, wired to ConfirmClick and
		// CancelClick.
		ConfirmCancelButtonHandler row = Go<ConfirmCancelButtonHandler> ("ConfirmRow", demos);
		row.MainButtonTextObj = Label ("ConfirmRowText", Button ("ConfirmFirst", row.gameObject, row, "FirstClick").gameObject, "Delete");
		row.ConfirmCancelButtons = Go ("ConfirmCancelButtons", row.gameObject);
		row.ConfirmCancelButtons.AddComponent<LayoutElement> ();
		row.ButtonObjs = new[] { Button ("RowConfirm", row.ConfirmCancelButtons, row, "ConfirmClick").gameObject, Button ("RowCancel", row.ConfirmCancelButtons, row, "CancelClick").gameObject };

		SimpleConfirmWithArrowsHandler arrows = Go<SimpleConfirmWithArrowsHandler> ("ArrowPicker", demos);
		// max is set to 2. The left, right and reset buttons call the picker's left, right and
		// ResetPosition methods.
		arrows.max = 2;
		arrows.leftarrow = Button ("ArrowLeft", arrows.gameObject, arrows, "left");
		arrows.rightarrow = Button ("ArrowRight", arrows.gameObject, arrows, "right");
		arrows.TextObj = Label ("ArrowText", arrows.gameObject);
		Button ("ArrowReset", arrows.gameObject, arrows, "ResetPosition");

		InputBox box = Go<InputBox> ("InputBox", demos);
		box.Text1 = Label ("InputBoxTitle", box.gameObject);
		box.Text2 = Go<Text> ("InputBoxHint", box.gameObject);
		box.input = Input ("InputBoxField", box.gameObject);
		Scrollbar bar = Go<Scrollbar> ("DemoScrollbar", demos);
		// Scrollbar size is the handle's fraction of the track, so 0.05 is a twentieth of it.
		// minimumScrollBarSize is added to the same object.
		bar.size = 0.05f;
		bar.gameObject.AddComponent<minimumScrollBarSize> ();

		// The controller gets two states, SitDown and StandUp, each with its own behaviour object.
		// The two buttons pass those exact state names to Animator.Play, so renaming a state means
		// renaming its button argument too.
		Animator avatar = Go<Animator> ("Avatar", Go ("Seat", demos));
		avatar.runtimeAnimatorController = new RuntimeAnimatorController ();
		avatar.runtimeAnimatorController.AddState ("SitDown", new Adjust ());
		avatar.runtimeAnimatorController.AddState ("StandUp", new nowstanding ());
		Button ("PlaySitDown", demos, avatar, "Play", "SitDown");
		Button ("PlayStandUp", demos, avatar, "Play", "StandUp");

		SkinnedMeshRenderer cloth = Go<SkinnedMeshRenderer> ("Cloth", demos);
		// The second bone is moved to (0, 2, 1) so the two bones sit apart for
		// MB2_UpdateSkinnedMeshBoundsFromBones.
		cloth.bones = new[] { Go ("Bone0", cloth.gameObject).transform, Go ("Bone1", cloth.gameObject).transform };
		cloth.bones[1].localPosition = new Vector3 (0, 2, 1);
		cloth.gameObject.AddComponent<MB2_UpdateSkinnedMeshBoundsFromBones> ();
		Go<Quarivio.LightmapBlender> ("Lighting", demos);

		Playback clip = Go<Playback> ("Clip", demos);
		// There are eight 64×64 frames, frame0 to frame7, at 4 frames a second, which makes two
		// seconds of clip. The uGUI demo's play, pause and stop buttons share this one Playback
		// with the material, texture and audio demos.
		clip.FPS = 4;
		clip.frames = new Texture2D[8];
		for (int i = 0; i < clip.frames.Length; i++) clip.frames[i] = new Texture2D (64, 64) { name = "frame" + i };
		uGUI_Example_UI ui = Go<uGUI_Example_UI> ("UguiDemo", demos);
		ui.p = clip;
		Button ("ClipPlay", ui.gameObject, ui, "OnPlayButtonClick");
		Button ("ClipPause", ui.gameObject, ui, "OnPauseButtonClick");
		Button ("ClipStop", ui.gameObject, ui, "OnStopButtonClick");
		// Each Hidden demo starts closed with a toggle named Show plus its name beside it, for
		// example ShowMaterialDemo for MaterialDemo.
		Hidden<materialMode> ("MaterialDemo", demos).playback = clip;
		Hidden<textureMode> ("TextureDemo", demos).playback = clip;
		Hidden<audioExample> ("AudioDemo", demos).p = clip;
		Hidden<Demo> ("SpinDemo", demos);
	}

	static T Hidden<T> (string name, GameObject parent) where T : Component
	{
		// Made closed (false), so the demo only shows once its toggle turns it on.
		T demo = Go<T> (name, parent, false);
		// The toggle is a sibling under the same parent. Its value goes to
		// demo.gameObject.SetActive, so "set ShowSpinDemo true" turns SpinDemo on.
		Toggle ("Show" + name, parent, null, demo.gameObject, "SetActive");
		return demo;
	}
}
