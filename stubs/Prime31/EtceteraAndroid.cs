// Stand-in for Prime31 EtceteraAndroid (Android native dialogs): the review prompt is never shown.
namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static void askForReviewSetButtonTitles(string remindMeLaterTitle, string dontAskAgainTitle, string rateItTitle) { }

		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore) { }
	}
}
