// Stand-in for Unity's social API (UnityEngine.SocialPlatforms) and Google Play Games (GooglePlayGames,
// GooglePlayGames.BasicApi): src/ only imports these namespaces and calls none of their members, so each
// namespace holds just its entry type, empty.
namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }
namespace GooglePlayGames { public static class PlayGamesPlatform { } }
namespace GooglePlayGames.BasicApi { public class PlayGamesClientConfiguration { } }
