// Stand-ins for packages the game only names in `using` directives (DragonBones, Kino, TeamUtility.IO,
// ArabicSupport, DOTween): one empty type each so the namespaces exist.
namespace DragonBones { public class UnityArmatureComponent { } }
namespace Kino { public class Bloom { } }
namespace TeamUtility.IO { public static class InputManager { } }
namespace ArabicSupport { public static class ArabicFixer { } }
namespace DG.Tweening { public static class DOTween { } }
