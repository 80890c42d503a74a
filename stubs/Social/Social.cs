// Stand-in for Unity's social API (Social, UnityEngine.SocialPlatforms) and Google Play Games: signs in
// at once and does nothing else; each request is recorded in Social.Requests and printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly List<string> Requests = new List<string> ();
		public static ILocalUser localUser = new LocalUser ();
		public static void ReportProgress (string id, double progress, Action<bool> callback) { Ask ("report " + id + " " + progress + "%"); callback (true); }
		public static void ShowAchievementsUI () { Ask ("show achievements"); }
		internal static void Ask (string what) { Requests.Add (what); Engine.Output ("Sign-in service: " + what); }
	}
}
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { void Authenticate (Action<bool> callback); }
	class LocalUser : ILocalUser { public void Authenticate (Action<bool> callback) { Social.Ask ("sign in"); callback (true); } }
}
namespace GooglePlayGames { public static class PlayGamesPlatform { public static void Activate () { UnityEngine.Social.Ask ("use Play Games"); } } }
namespace GooglePlayGames.BasicApi { public class PlayGamesClientConfiguration { } }
