// Starts the game at its main menu and reads one action a line from standard input (see README).
// With --trial the game scene is built as the trial edition's, its trial window showing.
using System;
using System.Linq;

public static class Program
{
	public static void Main (string[] args)
	{
		GameScene.Trial = args.Contains ("--trial");
		Host.Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) Host.Run (line);
	}
}
