namespace UnityEngine.Advertisements { public static class Advertisement { } }
namespace UnityEngine.Purchasing { public static class UnityPurchasing { } }
namespace ArabicSupport { public static class ArabicFixer { public static string Fix(string s) { return s; } } }
