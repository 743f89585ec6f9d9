// Stand-in of the engine's ad service: ads are not supported here and never ready; Initialize
// only records that it was called.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return false; } }
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady() { return false; }
	}
}
