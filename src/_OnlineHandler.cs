/*
 * Reports achievements to the platform's social service. enableOnline picks the Android or iOS ID
 * table, activates Google Play Games on Android, and starts authentication. logAchievement and
 * showAchievements first check sign-in and retry authentication when it has not yet succeeded.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class _OnlineHandler : MonoBehaviour {
    public static string[] iosachs = { "com.selvevik.gst3_1","com.selvevik.gst3_2","com.selvevik.gst3_3","com.selvevik.gst3_4","com.selvevik.gst3_5" };
    public static string[] android1achs = { "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5" };
    public static string[] mainachs;
    /// <summary>
    /// When true, enableOnline and logAchievement return at once.
    /// </summary>
    public static bool disab = false;
    public static bool IsInitialized = false;

    public static void enableOnline()
    {
        if (disab == true)
            return;
        if (Application.platform == RuntimePlatform.Android) { mainachs = android1achs; PlayGamesPlatform.Activate(); }
        else mainachs = iosachs;
        // Authentication finishes asynchronously, so IsInitialized stays false until the callback
        // runs. A call made right after this one can still see false.
        Social.localUser.Authenticate(success => IsInitialized = success);
    }
    /// <summary>
    /// Each call that finds no sign-in starts a new authentication attempt, then returns whatever
    /// the flag holds at that moment.
    /// </summary>
    static bool signedIn() { if (!IsInitialized) enableOnline(); return IsInitialized; }
    static void report(string id) { Social.ReportProgress(id, 100, success => { }); }
    public static void logAchievement(int num)
    {
            if (disab == true)
            return;
        if (!signedIn())
            return;

        // Only 0 to 4 map to an ID; other numbers are ignored. Progress 100 marks the achievement
        // as complete.
        switch (num)
        {
            case 0:
                report(mainachs[0]);
                break;
            case 1:
                report(mainachs[1]);
                break;
            case 2:
                report(mainachs[2]);
                break;
            case 3:
                report(mainachs[3]);
                break;
            case 4:
                report(mainachs[4]);
                break;
        }
    }
    public static void showAchievements()
    {
        if (signedIn())
            Social.ShowAchievementsUI();
    }
}
