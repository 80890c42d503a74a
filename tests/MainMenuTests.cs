using System.IO;
using System.Linq;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void RebuildingTheSavesListListsGoodSavesAndSetsJunkAside ()
	{
		ES2.Save (120, "3.txt?tag=3day");
		ES2.Save ("Pixel Forge", "3.txt?tag=3studioname");
		ES2.Save (450.5f, "3.txt?tag=3money");
		ES2.Save (1, "3.txt?tag=3difficulty");
		File.WriteAllText (Path.Combine (dataDir, "5.txt"), "not a save");

		Do ("click RebuildSaves", "wait 0.2");

		Assert.Equal (new[] { "3" }, SavedGamesManager.filenames);
		Assert.Equal (4, SavedGamesManager.saveslotnumber);
		Assert.True (File.Exists (Path.Combine (dataDir, "5.badtxt")));
		Do ("click LoadGame");
		Assert.Equal ("SaveInfo: Pixel Forge\n5/9/1 | $450.50K", Show ("SaveInfo").Replace ("\r", ""));
	}
}
