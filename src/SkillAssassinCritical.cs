/*
 * Assassin attack that can never miss or be dodged and becomes a guaranteed critical when the
 * attacker is invisible.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinCritical : SkillAttackAssassin
{
	public SkillAssassinCritical()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		// Attack data is loaded before the flags below so they override it.
		getAttackData();

		isMissable = false;
		isDodgeable = false;

		base.initSkill();
	}
	public override void selected()
	{
		base.selected();
		focus();
		start();
	}
	public override void unselected()
	{
		base.unselected();
		end();
	}
	public override void startAttack()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_jeda_backstab", character.gameObject);
		base.startAttack();
	}
	public override void beginFight(int index, System.Action callback)
	{
		// Invisibility is checked per fight at resolution time, not when the skill is selected.
		if (Singleton<BuffManager>.Instance.isInvisible(character))
		{
			// Set before base.beginFight resolves the fight, so 100 means every hit of this fight
			// is critical.
			fights[index].percentCritical = 100;
		}

		base.beginFight(index, callback);
	}
	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}
