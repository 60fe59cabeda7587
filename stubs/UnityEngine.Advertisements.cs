// Stand-in for Unity's ad service (UnityEngine.Advertisements): there is no ad service here, so no ad is
// ever ready, and Show reports that it failed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady () => false;

		public static void Show (string placementId, ShowOptions showOptions) => showOptions.resultCallback (ShowResult.Failed);
	}
}
