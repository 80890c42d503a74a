/// <summary>
/// Reads the save at SavedGamesManager.filenames[index] into a new _main; throws when the file is
/// missing or broken.
/// </summary>
public class LoadPrep {
	public static void Init(int index){
		_main g = _SaveManager.LoadGame(SavedGamesManager.filenames[index]);
		g.loadedgame = true;
		_main.setGlobs(g);
	}
}
