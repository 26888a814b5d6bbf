/*
 * Drives one unit's card on the battle-result screen: setup fills the shield, HP gauge and XP
 * gauge, slides the card in, and starts changeXP after a delay that grows with the card's index.
 * changeXP tweens the XP gauge and the counter currentXPUpdate, which Update copies into the label
 * each frame. Each step grants at most what is left of the current level's span. When the gauge
 * fills, levelUp resets it to the next level's span, and one second later endParticles calls
 * changeXP again with the XP still left. currentXP, maxXP, giveXP and nbLevelUp carry over between
 * these calls, and displayBaseStat must seed them before changeXP runs.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIBattleUnitCharacter : MonoBehaviour
{
	public Unit unit;

	public UIUnitShield shield;
	public UILabel levelUPTxt;
	public UILabel nbXPTxt;
	public UISprite gaugeXP;
	public UILabel gaugeXPtxt;
	public UISprite gaugeHP;
	public UILabel gaugeHPtxt;
    public ParticleSystem levelUpParticle;

    public int indexForDelay;
	public int currentXPUpdate;

	/// <summary>
	/// XP already earned within the current level, not the unit's total XP; maxXP is the width of
	/// that level.
	/// </summary>
	private int currentXP;
	private int maxXP;
	/// <summary>
	/// XP still to be animated; it starts as the character's XP and is reduced each time a level
	/// fills.
	/// </summary>
	private int giveXP;
	/// <summary>
	/// Levels gained during the animation, added to unit.level wherever the displayed level or the
	/// XPs index is needed.
	/// </summary>
	private int nbLevelUp;

    public void reset()
    {
        unit = null;
        resetTween();
    }

    /// <summary>
    /// Kills every running tween, the slide-in of setup too, and pending Invoke so a reused card
    /// cannot fire changeXP or endParticles for an old unit.
    /// </summary>
    public void resetTween()
    {
        HOTween.Kill(gaugeHP);
        HOTween.Kill(gaugeXP);
        HOTween.Kill(GetComponent<UIWidget>());
        HOTween.Kill(transform);
        CancelInvoke();
    }

	public void setup(Unit unit_, Vector3 destination, int index)
	{
        if (unit_ == null)
        {
            return;
        }

		unit = unit_;

		shield.unitType = unit.type;
		shield.refresh();

		// The card counts as dead when either the unit or its character has zero life.
		if (unit.lifeCurrent == 0 || unit.getCharacter().lifeCurrent == 0)
		{
			levelUPTxt.color = new Color(1, 0, 0, 1);
			levelUPTxt.text = TextManager.GetText("ui_unit_dead");
			gaugeHPtxt.text	= "-";
			gaugeHP.fillAmount = 0;
		}
		else
		{
			levelUPTxt.color = new Color(1, 0.92F, 0, 1);
			levelUPTxt.text = string.Empty;
			gaugeHPtxt.text	= unit.getCharacter().lifeCurrent+" / "+unit.getCharacter().lifeMax;
			gaugeHP.fillAmount = (float)unit.getCharacter().lifeCurrent / (float)unit.getCharacter().lifeMax;
		}

		displayBaseStat();

		indexForDelay = index;
		// x is reset to 0 so the tween always slides from the left edge to the destination.
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", destination);
		parms.Ease(EaseType.EaseOutSine);
		parms.Delay(0.5f);
		// Staggers the cards: the card with index 2 starts changeXP 1 second after its slide ends.
		parms.OnComplete(delegate() {
			Invoke("changeXP", (float)indexForDelay*0.5f);
		});
		HOTween.To(transform, 0.5f, parms);
	}

	public void displayBaseStat()
	{
        if (unit == null || unit.getCharacter() == null)
        {
            return;
        }

		giveXP = unit.getCharacter().XP;

		// XPs holds a threshold per level, and the span is the difference between consecutive
		// thresholds. With thresholds 100 and 250, a unit at level 2 with 130 XP gets maxXP 150
		// and currentXP 30.
		maxXP = unit.setup.XPs[unit.level-1].xp;
		currentXP = unit.XP;
		nbLevelUp = 0;

		if (unit.level > 1)
		{
			maxXP = unit.setup.XPs[unit.level-1].xp - unit.setup.XPs[unit.level-2].xp;
			currentXP = unit.XP - unit.setup.XPs[unit.level-2].xp;
		}

		// At the last level there is no next threshold, so the gauge is shown full with "-".
		if (unit.level < unit.setup.XPs.Count)
		{
			gaugeXP.fillAmount = (float)currentXP / (float)maxXP;
			gaugeXPtxt.text = currentXP+" / "+maxXP;
		}
		else
		{
			gaugeXP.fillAmount = 1;
			gaugeXPtxt.text = "-";
		}
	}

	public void hide()
	{
		GetComponent<UIWidget>().alpha = 0;
		gameObject.SetActive(false);
	}

	public void show()
	{
		gameObject.SetActive(true);
	}


	public void Update()
	{
        if (unit == null || gaugeXPtxt == null)
        {
            return;
        }

		// Switches to "-" once the levels gained in the animation reach the last XPs entry.
		if (unit.level+nbLevelUp >= unit.setup.XPs.Count)
		{
			gaugeXPtxt.text =  "-";
		}
		else
		{
			gaugeXPtxt.text = currentXPUpdate+" / "+maxXP;
		}
	}

	public void changeXP()
	{
		currentXPUpdate = currentXP;

		if (giveXP == 0)
		{
			endLevelUp();
			return;
		}

		int give = giveXP;
		// Caps the step at the end of the level: with currentXP 30, maxXP 150 and giveXP 200, give
		// is 120 and 80 is left for the next level.
		if (currentXP + giveXP >= maxXP)
		{
			give = maxXP - currentXP;
			giveXP -= give;
		}

		float to = (float)(currentXP+give) / (float)maxXP;
		// The duration equals the target fill, so filling to 0.8 takes 0.8 seconds.
		float duration = to;

		TweenParms parms = new TweenParms();
		parms.Prop("fillAmount", to);
		parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(delegate() {
			if (currentXP + give == maxXP)
			{
				levelUp();
			}
			else
			{
				endLevelUp();
			}
		});
		HOTween.To(gaugeXP, duration, parms);

		parms = new TweenParms();
		// The counter is tweened through its field name, so the label counts up in step with the
		// gauge.
		parms.Prop("currentXPUpdate", currentXP+give);
        parms.Ease(EaseType.EaseOutSine);
		HOTween.To(this, duration, parms);
	}

	public void levelUp()
    {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("Sfx_lvl_up", WorldCamera.GetInstance().gameObject);

		nbLevelUp++;
		levelUPTxt.color = new Color(1, 0.98F, 0.75F, 1);
		levelUPTxt.text	= StringUtils.Format(TextManager.GetText("ui_blacksmith_level"), (unit.level+nbLevelUp));

		levelUPTxt.transform.localScale = Vector3.one * 3;
		levelUPTxt.alpha = 0;

		TweenScale.Begin(levelUPTxt.gameObject, 0.5f, Vector3.one);
		TweenAlpha.Begin(levelUPTxt.gameObject, 0.3f, 1);

		gaugeXP.fillAmount = 0;
		currentXP = 0;
		// Span of the newly reached level, indexed with nbLevelUp already incremented.
		maxXP = unit.setup.XPs[unit.level-1+nbLevelUp].xp - unit.setup.XPs[unit.level-2+nbLevelUp].xp;
		currentXPUpdate = 0;

		// Gives the level-up text time to animate before the remaining XP is granted.
		Invoke("endParticles", 1);
	}

	public void endParticles()
	{
		// Stops at the last level; otherwise it continues with the XP left in giveXP.
		if (unit.level+nbLevelUp >= unit.setup.XPs.Count)
		{
			endLevelUp();
			return;
		}

		changeXP();
	}

	public void endLevelUp()
	{

	}
}
