// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain ad service, ready once initialized;
// Show prints and answers with the result of a watched ad.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		/// <summary>The result the next ad shown ends with. Only a test's own call may set another.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
			Host.Print ("[ads] initialized");
		}

		public static bool IsReady () { return initialized; }

		public static bool IsReady (string placement) { return initialized; }

		public static void Show (string placement, ShowOptions options)
		{
			Host.Print ("[ads] video ad shown: " + nextResult);
			options.resultCallback (nextResult);
		}
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
