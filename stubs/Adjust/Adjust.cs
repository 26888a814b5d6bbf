// Stand-in for the Adjust analytics SDK, ZenvivexLibrary.Adjust (analytics service): records nothing, sends nothing.
using System.Collections.Generic;

namespace ZenvivexLibrary
{
	public static class Adjust
	{
		public static void trackEvent(string eventToken, Dictionary<string, string> parameters)
		{
		}
	}
}
