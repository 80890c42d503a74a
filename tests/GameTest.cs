// Starts the example host on a fresh data folder and drives it with the example's input lines.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter ();
	protected readonly string dataDir = Path.Combine (Path.GetTempPath (), "gametest-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest ()
	{
		Application.persistentDataPath = dataDir;
		SavedGamesManager.filenames.Clear ();
		SavedGamesManager.filemetainfo.Clear ();
		SavedGamesManager.autosave.Clear ();
		SavedGamesManager.saveslotnumber = 0;
		UnityEngine.Random.InitState (1);
		Host.Out = output;
		Host.Start ();
	}

	/// <summary>Runs input lines as a player types them; each must be understood.</summary>
	protected void Do (params string[] lines)
	{
		foreach (string line in lines) Assert.True (Host.Run (line), line + "\n" + output);
	}

	protected string Show (string name)
	{
		output.GetStringBuilder ().Clear ();
		Do ("show " + name);
		return output.ToString ().Trim ();
	}

	public void Dispose ()
	{
		Assert.Empty (Engine.Errors);
		Directory.Delete (dataDir, true);
	}
}
