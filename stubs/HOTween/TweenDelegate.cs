// Stand-in for HOTween: the callback delegates (Holoville.HOTween.Core).
namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();

		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}
