/*
 * Sets up a new game: the difficulty, a choice between the standard Hero shield and a pre-order
 * DLC shield, and the Hero's level and XP. show lays out the shields by whether the pre-order DLC
 * is owned and scales the window in. When that tween ends, showEnd shrinks the background from 620
 * to 70 high. Start sets difficulty to Normal, enables every difficulty button and hides the
 * window after 0.1 s. hide slides the window down; hideEnd deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIWindowNewGame : Singleton<UIWindowNewGame>
{
	public UISprite overlay;
	public UISprite background;
	public UIUnitShieldNewGame unitShield;
	public UIUnitShieldNewGame unitShieldDLC;
	public GameConfig.Difficulty difficulty;
	public bool usePreOrderDLC;
	public UILabel txtLvl;
	public UILabel txtXP;
	public UISprite gaugeXP;
	public List<BtnDifficulty> btnsDifficulty = new List<BtnDifficulty>();

	#region monobehaviour implementation
	public void Start()
	{
		difficulty = GameConfig.Difficulty.Normal;
		foreach (BtnDifficulty btnDifficulty in btnsDifficulty)
		{
			btnDifficulty.setEnabled(true);
		}
		gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void selectShield(bool isDLC)
	{
		// Returns early while the DLC shield is inactive, so neither shield's focus nor
		// usePreOrderDLC changes then.
		if (!unitShieldDLC.gameObject.activeSelf) return;
		usePreOrderDLC = isDLC;
		if (isDLC)
		{
			unitShield.blur();
			unitShieldDLC.focus();
		}
		else
		{
			unitShield.focus();
			unitShieldDLC.blur();
		}
	}

	public void hideGO()
	{
		gameObject.GetComponent<UIWidget>().alpha = 1.0f;
		overlay.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}
	#endregion

	#region members implementation
	public void setDifficulty(GameConfig.Difficulty difficulty_)
	{
		difficulty = difficulty_;
	}

	public void show()
	{
		// Cleared here because, once the DLC shield is deactivated, selectShield(false) below
		// returns without touching the flag.
		usePreOrderDLC = false;
		if (MetaGame.GetInstance().hasDLCPreco())
		{
			// With two shields, the standard one moves to x = -74 to make room; with one, it is
			// centred at x = 0.
			unitShield.transform.localPosition = new Vector3(-74, unitShield.transform.localPosition.y, 0);
			unitShieldDLC.gameObject.SetActive(true);
			unitShieldDLC.unitType = BattleConfig.UnitType.Hero;
			unitShieldDLC.refresh();
			selectShield(true);
		}
		else
		{
			unitShield.transform.localPosition = new Vector3(0, unitShield.transform.localPosition.y, 0);
			unitShieldDLC.gameObject.SetActive(false);
			selectShield(false);
		}
		background.height = 620;
		unitShield.unitType = BattleConfig.UnitType.Hero;
		unitShield.refresh();
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", gameObject);

		this.gameObject.SetActive(true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(showEnd);
		HOTween.To(this.transform, 0.25f, parms);
		overlay.gameObject.SetActive(true);
		overlay.alpha = 0.75f;
		
		// The whole level and XP block is skipped when txtLvl is unassigned; when it is assigned,
		// txtXP and gaugeXP are used too.
		if (txtLvl != null)
		{
			int level = MetaGame.GetInstance().getMercenaryLevel(BattleConfig.UnitType.Hero);
			txtLvl.text = StringUtils.Format(TextManager.GetText("ui_current_level"), level);
			
			// Uses the Normal-difficulty table for the next level whatever difficulty is chosen. A
			// result of 0 shows "-" and a full gauge. Otherwise 150 XP of 300 gives a fill of 0.5;
			// the float cast stops integer division from rounding that to 0.
			int maxXP = WorldConfig.getXPLevel(GameConfig.Difficulty.Normal, level + 1);
			if (maxXP != 0)
			{
				int xpHero = MetaGame.GetInstance().getMercenaryXP(BattleConfig.UnitType.Hero);
				txtXP.text = xpHero.ToString() + "/" + maxXP.ToString();
				gaugeXP.fillAmount = xpHero / (float)maxXP;
			}
			else
			{
				txtXP.text = "-";
				gaugeXP.fillAmount = 1.0f;
			}
		}
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuNewGame);
	}
	
	public void showEnd()
	{
		animate();
	}
	
	public void animate()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("height", 70);
		parms.Ease(EaseType.EaseInOutBack);
		HOTween.To(this.background, 0.75f, parms);
	}

	public void hide()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", gameObject);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", Vector3.zero - new Vector3(0, Screen.height, 0));
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(0.05f);
		parms.OnComplete(hideEnd);
		HOTween.To(this.transform, 0.21f, parms);
	}

	public void hideEnd()
	{
		this.gameObject.SetActive(false);
		overlay.gameObject.SetActive(false);
	}
	#endregion
}
