/*
 * Shows a focus arrow over a unit in a team colour and hides it after a set number of animation
 * loops. Awake starts it hidden.
 */
using UnityEngine;

public class IsoUIUnitArrowFocus : MonoBehaviour
{
	public enum Style {Grey, Red, Blue};
	
	public Style currentStyle = Style.Grey;
	
	private int nbCurrentLoop = 0;
	private int nbLoopTotal = 0;
	
	
	void Awake ()
	{
		hide();
	}
	
	private void setStyle (Style style)
	{
		currentStyle = style;
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		
		switch (style) {
			case Style.Blue:
				sprite.SetSprite("focus_blue");
				break;
			case Style.Grey:
				sprite.SetSprite("focus_grey");
				break;
			case Style.Red:
				sprite.SetSprite("focus_red");
				break;			
		}
	}
	
	public void show (Team team, int nbLoop)
	{
		// Blue for the player's allies, grey for neutral, red for enemies; a team matching none of
		// these leaves the arrow unchanged.
		if (Singleton<UnitsManager>.Instance.playerTeam.isAlly(team)) {
			show(Style.Blue, nbLoop);
		}
		else if (Singleton<UnitsManager>.Instance.playerTeam.isNeutral(team)) {
			show(Style.Grey, nbLoop);
		}
		else if (Singleton<UnitsManager>.Instance.playerTeam.isEnemy(team)) {
			show(Style.Red, nbLoop);
		}
	}

	public void show (Style style, int nbLoop) {
		
		setStyle(style);
		
		nbLoopTotal = nbLoop;
		nbCurrentLoop = 0;
		
		gameObject.SetActive(true);
		
		// PlayNow restarts the clip at once, and three more plays are queued after it, for four
		// runs in all.
		animation.PlayQueued("animationArrowFocus", QueueMode.PlayNow);
		animation.PlayQueued("animationArrowFocus", QueueMode.CompleteOthers);
		animation.PlayQueued("animationArrowFocus", QueueMode.CompleteOthers);
		animation.PlayQueued("animationArrowFocus", QueueMode.CompleteOthers);
		
	}
	
	public void endAnimationShow ()
	{
		// Counts one finished run; with nbLoop 2, the second call hides the arrow.
		nbCurrentLoop++;
		if (nbLoopTotal == nbCurrentLoop) {
			hide();
		}
	}
	
	public void hide () {
		animation.Stop("animationArrowFocus");
		
		gameObject.SetActive(false);
	}
}
