/*
 * Fills a unit stat sheet for one mercenary type and one of three variants, numbered 0 to 2. Tabs
 * and next/prev calls go through refreshTypeMerc, which recolours the tab labels, builds a fresh
 * unit through CreateUnit and passes it to selectUnit. selectUnit either shows the lock panel or
 * writes the unit's stats, skills and mercenary level and XP. clickBtn and refreshButton are hooks
 * for subclasses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;



public class UIUnitSheet : MonoBehaviour {

	public Button button;
	//consts
	public UISprite tabs;
	public UILabel typeA;
	public UILabel typeB;
	public UILabel typeC;
	public GameObject paper;
	public GameObject lockContainer;
	public UIUnitSheetShield mercenary;
	public UILabel HP; 
	public UILabel STR; 
	public UILabel CRI; 
	public UILabel DOD; 
	public UILabel ACC; 
	public UILabel MOVE; 
	public UILabel RANGE;
	public UITeamSkill passiveSkill;
	//var
	[System.NonSerialized]
	public Unit linkedUnit;
	public List<UITeamSkill> uiSkills = new List<UITeamSkill>();
	public UIItem stuff;
	
	public UILabel txtUnlock;
	public UISprite shieldLock;
	public UILabel txtUnitNameLock;

	public UILabel txtLvl;
	public UILabel txtXP;
	public UISprite gaugeXP;

	public BattleConfig.UnitType currentMerc = BattleConfig.UnitType.None;
	
	/// <summary>
	/// Variant index, which stays -1 until refreshTypeMerc first sets it.
	/// </summary>
	public int currentMercType = -1;
	
	public virtual void clickBtn()
	{
	}
	
	public virtual void nextType()
	{
		// Wraps within 0 to 2: 2 goes to 0, and the unset -1 goes to 0.
		int id = currentMercType+1;
		
		if(id>2)
		{
			id =0;
		}
		refreshTypeMerc(currentMerc,id);
	}
	
	public virtual void prevType()
	{
		// Wraps within 0 to 2: 0 goes to 2, and the unset -1 also lands on 2.
		int id = currentMercType-1;
		
		if(id<0)
		{
			id =2;
		}
		refreshTypeMerc(currentMerc,id);
	}
	
	public virtual void refreshTypeMerc()
	{
		// Does nothing until both a type and a variant have been chosen.
		if(currentMerc==BattleConfig.UnitType.None)
			return;
		if(currentMercType==-1)
			return;
		
		refreshTypeMerc(currentMerc,currentMercType);
	}
	
	public virtual void refreshTypeMerc(BattleConfig.UnitType unitType,int idType)
	{
		currentMerc = unitType;
		currentMercType = idType;
		
		// All three labels take the dark colour first, then only the matching variant gets the
		// light colour and its tab sprite. An id outside 0 to 2 leaves all labels dark and the tab
		// sprite unchanged.
		typeA.color = new Color(72f/255f,69f/255f,136f/255f);
		typeB.color = new Color(72f/255f,69f/255f,136f/255f);
		typeC.color = new Color(72f/255f,69f/255f,136f/255f);
		
		if(currentMercType==0)
		{
			tabs.spriteName = "ng-tab_topA";
			typeA.color = new Color(148f/255f,143f/255f,255f/255f);
		}
		if(currentMercType==1)
		{
			tabs.spriteName = "ng-tab_topB";
			typeB.color = new Color(148f/255f,143f/255f,255f/255f);
		}
		if(currentMercType==2)
		{
			tabs.spriteName = "ng-tab_topC";
			typeC.color = new Color(148f/255f,143f/255f,255f/255f);
		}
		
		selectUnit(CreateUnit.create(null,currentMerc,1,currentMercType));
	}


	public virtual bool checkLock()
	{
		// Variant type 0 never counts as locked. Other variants ask MetaGame and, when locked,
		// fill the lock panel with the unit name, shield and unlock text.
		if(linkedUnit.setup.type==0)
			return false;

		
		if(!MetaGame.GetInstance().unitIsUnlock(linkedUnit.type,linkedUnit.setup.type))
		{
			paper.gameObject.SetActive(false);
			lockContainer.gameObject.SetActive(true);

			txtUnitNameLock.text = UnitUtils.getUnitName(linkedUnit.type);
			shieldLock.spriteName =  UnitUtils.getSpriteShieldName(linkedUnit.type);
			
			txtUnlock.text = MetaGame.GetInstance().getUnlockTxt(linkedUnit.type,linkedUnit.setup.type);
			return true;
		}

		return false;
	}
	
	public virtual bool selectUnit(Unit unit)
	{
		
		linkedUnit = unit;

		paper.gameObject.SetActive(true);
		lockContainer.gameObject.SetActive(false);
		
		if(checkLock())
		{
			paper.gameObject.SetActive(false);
			lockContainer.gameObject.SetActive(true);
			return false;
		}

		// Must run before mercenary.refresh, which reads button.isEnabled to pick the shield
		// sprite.
		refreshButton();
		
		mercenary.unitType = unit.type;
		mercenary.refresh(button.isEnabled);
		
		HP.text =  unit.lifeMax.ToString();
		STR.text =  unit.strength.ToString();
		CRI.text =  unit.critical.ToString() + "%";
		DOD.text =  unit.dodge.ToString() + "%";
		ACC.text =  unit.accuracy.ToString() + "%";
		
		MOVE.text = (unit.skillMove.range+unit.getMoveModifier()).ToString();
		
		if(unit.type==BattleConfig.UnitType.CrossBowMan)
		{
			RANGE.text = "-";
		}
		else
		{
			RANGE.text = (unit.skillAttack.range+unit.getRangeModifier()).ToString();
		}
		
		passiveSkill.gameObject.SetActive(true);
		passiveSkill.unit = unit;
		passiveSkill.skill = unit.skillPassive;
		passiveSkill.refresh();
		
		// i counts the filled skill slots. Only skills with skillLevel above 0 take a slot, in
		// order, until the slots run out. For example, skill levels 1, 0 and 2 with two slots put
		// skill 0 in slot 0 and skill 2 in slot 1.
		int i = 0;
		
		for(int j = 0; j < unit.skills.Count; j++)
		{
			Skill skill = unit.skills[j];
			
			if(i>=uiSkills.Count)
				break;

			if(skill.skillLevel>0)
			{
				UITeamSkill uiSkill = uiSkills[i];
			
				uiSkill.gameObject.SetActive(true);
				uiSkill.unit = unit;
				uiSkill.skill = skill;
				uiSkill.refresh();

				i++;
			}
		}
		
		
		
		
		
		
		stuff.gameObject.SetActive(false);

		if(txtLvl!=null)
		{
			
			int currentLvl = MetaGame.GetInstance().getMercenaryLevel(unit.type);
			txtLvl.text = StringUtils.Format(TextManager.GetText("ui_current_level"),currentLvl);


			// The threshold for the next level always uses Normal difficulty. A threshold of 0
			// means there is no next level, which shows a dash and a full gauge. Otherwise, for
			// example, 30 XP out of 120 shows 30/120 and fills a quarter of the gauge.
			int xpNextLvl = WorldConfig.getXPLevel(GameConfig.Difficulty.Normal, currentLvl+1);

			if(xpNextLvl!=0)
			{
				int xpCurrent = MetaGame.GetInstance().getMercenaryXP(unit.type);

				txtXP.text = xpCurrent.ToString()+"/"+ xpNextLvl.ToString();
				gaugeXP.fillAmount = (float)(xpCurrent) / (float)(xpNextLvl);
			}
			else
			{
				txtXP.text = "-";
				gaugeXP.fillAmount = 1;
			}

		}

		return true;
	}

	public virtual void refreshButton()
	{
		
		button.isEnabled = true;
	}
	
}
