// Starts the game at its main menu and reads one action a line from standard input (see README).
using System;

public static class Program
{
	public static void Main ()
	{
		Host.Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) Host.Run (line);
	}
}
