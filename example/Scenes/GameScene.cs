// Scene 1, the game: the objects, components and inspector references of the studio screen, as
// the editor scene would hold them.
using UnityEngine;
using static Ui;

public static partial class GameScene
{
	public static void Build ()
	{
		Go ("Canvas").AddComponent<Canvas> ();
	}
}
