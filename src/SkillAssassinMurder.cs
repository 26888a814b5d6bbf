/*
 * Instant-kill attack with no damage. The fight only rolls a miss chance: 80% normally, 70% when
 * the attacker is invisible. On success, endAttack kills the target outright.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinMurder : SkillAttackAssassin
{
	public int	percentMissMurder = 80;
	public int	percentMissMurderInvisible = 70;

	public SkillAssassinMurder()
	{
		isSkill = true;
		nbTurnCouldown = 3;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		hasDamageIcon = false;
	}

	public override void initSkill()
	{
		getAttackData();

		// Zero damage, so the outcome depends only on the miss roll and the kill in endAttack.
		percentDamages = 0;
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
	public override void beginFight(int index, System.Action callback)
	{
		int	percentMiss = percentMissMurder;

		// Invisibility is checked at fight time, so stealth gained after selecting the skill still
		// counts.
		if (Singleton<BuffManager>.Instance.isInvisible(character))
		{
			percentMiss = percentMissMurderInvisible;
		}

		fights[index].percentMiss = percentMiss;
		fights[index].labelDamage = TextManager.GetText("skill_assassin_murder_kill");
		base.beginFight(index, callback);
	}
	public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		if (!base.endAttack(target, fight))
			return (false);
		// Kills regardless of the target's remaining health.
		target.dead();
		return (true);
	}
	public override string getDescription()
	{
		// Shows success chances: 100 - 80 = 20% normally and 100 - 70 = 30% when invisible.
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID), 100 - percentMissMurder, 100 - percentMissMurderInvisible));
	}
}
