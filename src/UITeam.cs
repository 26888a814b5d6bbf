using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Team window (MERCENARY), shown on the left with the inventory on the right: the army's shields
/// and the sheet of the selected unit, with its life, stats, experience, level points and skills.
/// Items used on a unit report back here through useItem and addXP.
/// </summary>
public class UITeam : UIWindow
{
	// Shield i stands for army unit i; shields beyond the army size are hidden.
	public List<UIUnitShield> shields = new List<UIUnitShield>();

	[NonSerialized]
	public Unit linkedUnit;

	public UILabel title;

	public UILabel level;

	public UILabel life;

	public UISprite gaugeLife;

	public UILabel STR;

	public UILabel CRI;

	public UILabel DOD;

	public UILabel ACC;

	public UILabel MOVE;

	public UILabel RANGE;

	public UILabel txtXP;

	public UISprite gaugeXP;

	public UILabel levelPoints;

	// Shown while the selected unit has level points left.
	public Button btnLevelUp;

	public UITeamSkill passiveSkill;

	public List<UITeamSkill> uiSkills = new List<UITeamSkill>();

	// Where the item use effect plays, with the amount shown in txtItemUse.
	public GameObject containerFX;

	public UILabel txtItemUse;

	/// <summary>
	/// Callback of the XP gain being shown; it runs once, when the gauge has filled or when the
	/// window goes away first.
	/// </summary>
	private Action xpCallback;

	public void Awake()
	{
		this.window = UIWindowManager.WORLDUI_WINDOWS.MERCENARY;
	}

	public void OnDisable()
	{
		this.endXP();
	}

	public void setState(WorldMapState.State state)
	{
		switch (state)
		{
		case WorldMapState.State.InitGame:
		case WorldMapState.State.EndMap:
			this.linkedUnit = null;
			base.gameObject.SetActive(false);
			break;
		case WorldMapState.State.TeamOpen:
			this.open();
			break;
		}
	}

	public override void refresh()
	{
		int num = 0;
		foreach (UIUnitShield shield in this.shields)
		{
			Unit unitAt = Army.GetInstance().getUnitAt(num);
			if (unitAt == null)
			{
				shield.gameObject.SetActive(false);
			}
			else
			{
				shield.gameObject.SetActive(true);
				shield.unitType = unitAt.type;
				shield.refresh();
			}
			num++;
		}
		// A unit already picked stays picked while it is in the army; otherwise, as after a
		// dismissal, the first unit is picked, and with an empty army nothing is shown.
		if (this.linkedUnit == null || !Army.GetInstance().units.Contains(this.linkedUnit))
		{
			this.linkedUnit = Army.GetInstance().getUnitAt(0);
		}
		this.selectUnit();
	}

	public void selectUnit(Unit unit)
	{
		this.linkedUnit = unit;
		this.refresh();
	}

	private void selectUnit()
	{
		if (this.txtItemUse != null)
		{
			this.txtItemUse.gameObject.SetActive(false);
		}
		if (this.linkedUnit == null)
		{
			return;
		}
		foreach (UIUnitShield shield in this.shields)
		{
			if (!shield.gameObject.activeSelf)
			{
				continue;
			}
			if (shield.unitType == this.linkedUnit.type)
			{
				shield.focus();
			}
			else
			{
				shield.blur();
			}
		}

		Unit unit = this.linkedUnit;
		this.setText(this.title, unit.getName());
		this.setText(this.level, StringUtils.Format(TextManager.GetText("ui_blacksmith_level"), unit.level));
		this.setText(this.life, unit.lifeCurrent.ToString() + "/" + unit.getInGameLifeMax().ToString());
		if (this.gaugeLife != null)
		{
			this.gaugeLife.fillAmount = (float)unit.lifeCurrent / (float)unit.getInGameLifeMax();
		}
		this.setText(this.STR, unit.strength.ToString());
		this.setText(this.CRI, unit.critical.ToString() + "%");
		this.setText(this.DOD, unit.dodge.ToString() + "%");
		this.setText(this.ACC, unit.accuracy.ToString() + "%");
		if (unit.skillMove != null)
		{
			this.setText(this.MOVE, (unit.skillMove.range + unit.getMoveModifier()).ToString());
		}
		// Crossbowmen show "-" instead of an attack range.
		if (unit.type == BattleConfig.UnitType.CrossBowMan)
		{
			this.setText(this.RANGE, "-");
		}
		else if (unit.skillAttack != null)
		{
			this.setText(this.RANGE, (unit.skillAttack.range + unit.getRangeModifier()).ToString());
		}
		this.setText(this.levelPoints, unit.levelPoints.ToString());
		this.btnLevelUp.gameObject.SetActive(unit.levelPoints > 0);
		this.refreshXP();

		if (this.passiveSkill != null)
		{
			this.passiveSkill.gameObject.SetActive(true);
			this.passiveSkill.unit = unit;
			this.passiveSkill.skill = unit.skillPassive;
			this.passiveSkill.refresh();
		}
		// Only skills with a level above 0 take a slot, so slots stay packed; leftover slots are
		// hidden.
		int i = 0;
		foreach (Skill skill in unit.skills)
		{
			if (i >= this.uiSkills.Count)
			{
				break;
			}
			if (skill.skillLevel > 0)
			{
				UITeamSkill uiSkill = this.uiSkills[i];
				uiSkill.gameObject.SetActive(true);
				uiSkill.unit = unit;
				uiSkill.skill = skill;
				uiSkill.refresh();
				i++;
			}
		}
		for (; i < this.uiSkills.Count; i++)
		{
			this.uiSkills[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The gauge shows the progress inside the current level, as XPs holds cumulative totals; at
	/// the last level it is full with no numbers.
	/// </summary>
	private void refreshXP()
	{
		// While a gain is being shown the gauge is left to its tween.
		bool gauge = this.gaugeXP != null && this.xpCallback == null;
		Unit unit = this.linkedUnit;
		int xpMax = (unit.level < unit.setup.XPs.Count) ? this.getXPMax(unit) : 0;
		if (xpMax > 0)
		{
			int xpCurrent = this.getXPCurrent(unit);
			this.setText(this.txtXP, xpCurrent.ToString() + " / " + xpMax.ToString());
			if (gauge)
			{
				this.gaugeXP.fillAmount = (float)xpCurrent / (float)xpMax;
			}
		}
		else
		{
			this.setText(this.txtXP, "-");
			if (gauge)
			{
				this.gaugeXP.fillAmount = 1;
			}
		}
	}

	private int getXPCurrent(Unit unit)
	{
		if (unit.level > 1)
		{
			return unit.XP - unit.setup.XPs[unit.level - 2].xp;
		}
		return unit.XP;
	}

	private int getXPMax(Unit unit)
	{
		if (unit.level > 1)
		{
			return unit.setup.XPs[unit.level - 1].xp - unit.setup.XPs[unit.level - 2].xp;
		}
		return unit.setup.XPs[unit.level - 1].xp;
	}

	/// <summary>
	/// Shows what an item did to the selected unit: value is the life gained or lost, or the new
	/// life after a resurrection.
	/// </summary>
	public void useItem(int value)
	{
		this.refresh();
		if (this.txtItemUse != null)
		{
			this.txtItemUse.gameObject.SetActive(true);
			this.txtItemUse.text = StringUtils.Format(TextManager.GetText("ui_nb_hp"), value);
		}
		if (this.containerFX != null && base.gameObject.activeInHierarchy && Singleton<AssetUIStore>.Instance.prefabUIFXItemUse != null)
		{
			new UIFX(UIFX.Type.ItemUse, this.containerFX.transform.position, this.containerFX, delegate
			{
				if (this.txtItemUse != null)
				{
					this.txtItemUse.gameObject.SetActive(false);
				}
			});
		}
	}

	/// <summary>
	/// Fills the XP gauge of the selected unit by nbXP, then calls callback, which gives the unit
	/// its XP. The callback runs exactly once: at once when nothing can be shown, otherwise when
	/// the gauge is full or the window is hidden first.
	/// </summary>
	public void addXP(int nbXP, Action callback)
	{
		// A gain still being shown is given first, so no gain is lost.
		this.endXP();
		if (callback == null)
		{
			return;
		}
		this.xpCallback = callback;
		if (this.linkedUnit == null || this.gaugeXP == null || !base.gameObject.activeInHierarchy || !this.linkedUnit.canXP() || this.getXPMax(this.linkedUnit) <= 0)
		{
			this.endXP();
			return;
		}
		float to = Mathf.Clamp01((float)(this.getXPCurrent(this.linkedUnit) + nbXP) / (float)this.getXPMax(this.linkedUnit));
		HOTween.Kill(this.gaugeXP);
		TweenParms parms = new TweenParms();
		parms.Prop("fillAmount", to);
		parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(this.endXP);
		HOTween.To(this.gaugeXP, 0.5f, parms);
	}

	private void endXP()
	{
		if (this.xpCallback == null)
		{
			return;
		}
		// Cleared before the call, so a refresh inside the callback cannot run it again.
		Action callback = this.xpCallback;
		this.xpCallback = null;
		callback();
	}

	private void setText(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
}

/// <summary>
/// Level up button of the team window: raises the level up window beside it.
/// </summary>
public class UITeamBtnLevelUp : Button
{
	public override void OnClicked()
	{
		base.OnClicked();
		if (!isEnabled)
			return;

		Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.LEVEL_UP);
	}
}
