// Stand-in for Unity Ads (UnityEngine.Advertisements): src/ only imports the namespace and shows no ad,
// so it holds just its entry type, empty.
namespace UnityEngine.Advertisements { public static class Advertisement { } }
