/*
 * Declares a crossbow attack skill with a two-turn cooldown, one use per turn and no action-point
 * cost. needPA always returns false, selecting the skill focuses and starts it, and unselecting
 * ends it.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillCrossbowmanRage : SkillAttackCrossBowman
{
	public SkillCrossbowmanRage() : base()
	{
		isSkill = true;
		nbTurnCouldown = 2;		
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;
		
		nbPACost = 0;
	}
	
	
	public override void initSkill()
	{
		getAttackData();
		
		base.initSkill ();
	}
	
	public override bool needPA ()
	{
		return false;
	}
	
	public override void selected()
	{
		base.selected ();
		
		focus();		
		start();		
	}
	
	public override void unselected()
	{
		base.unselected();
		
		end();		
	}
	
	
	public override string getDescription()
	{
		return SkillLibrary.parseText( SkillLibrary.getDescription( skillID ) );
	}
}
