/*
 * Makes the unit invisible for two turns with a smoke, text, power and sound effect. use goes
 * through base.use and then applies the buff. useFree applies it without base.use and updates the
 * use counters and cooldown itself. checkUse refuses while the unit is already invisible. showUI
 * and hideUI return false without calling the base, so the skill never draws or clears UI.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinStealth : Skill
{
	[System.NonSerialized]
	[DoNotSerialize] public bool	canInvisible = true;
	[System.NonSerialized]
	[DoNotSerialize] public bool	useInvisibility = false;

	public SkillAssassinStealth()
	{
		isSkill = true;
		mustInteractWithBattle = false;
		skillLevel = 1;
		unfocusUnit = true;
		nbMaxUseTurn = 1;
		nbTurnCouldown = 2;

		// With this false, useFree ignores any cooldown reduction the unit has.
		authorizeCooldown = false;
	}

	public override bool checkUse()
	{
		if (!base.checkUse())
			return (false);

		if (!checkGuard())
			return (false);

		return (true);
	}
	public bool	checkGuard()
	{
		if (Singleton<BuffManager>.Instance.isInvisible(character))
			return (false);

		return (true);
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		addBuff();

		return (true);
	}
	public void	useFree()
	{
		if (applyBuff())
		{
			// The counters grow only when the buff was actually applied.
			nbCurrentUseTurn++;
			nbCurrentUseBattle++;

			// With nbMaxUseTurn 1, the first successful free use sets the cooldown to 2 - 0 = 2
			// turns.
			if (nbCurrentUseTurn >= nbMaxUseTurn)
			{
				int option = Singleton<BuffManager>.Instance.getReducCooldown(character);
				
				if (!authorizeCooldown)
					option = 0;

				nbTurnCurrentCouldown = nbTurnCouldown - option;
			}
		}
	}
	public bool	applyBuff()
	{
		// Does nothing and returns false if the unit is already invisible or canInvisible is
		// false.
		if (!Singleton<BuffManager>.Instance.isInvisible(character) && canInvisible)
		{
			BuffInvisible	buff = BuffInvisible.create(character);
			// Duration is fixed at 2 here, after create.
			buff.duration = 2;
			Singleton<BuffManager>.Instance.addBuff(character, buff);
			buff.use(null);

			useInvisibility = true;
			new HexaFX(HexaFX.Type.SmokePuff, character.transform.position);
			HexaFX fx2 = new HexaFX(HexaFX.Type.Texte, character.transform.position);
			fx2.changeText(TextManager.GetText("ui_invisible"));
			new HexaFX(HexaFX.Type.Power, character.transform.position);
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_jeda_stealth", character.gameObject);
			return (true);
		}
		return (false);
	}
	public void addBuff()
	{
		applyBuff();

		// The skill is unselected after the buff attempt even if no buff was applied.
		Singleton<SkillManager>.Instance.unselectSkill(1f);
	}

	public override bool	showUI()
	{
		return (false);
	}
	public override bool	hideUI()
	{
		return (false);
	}
}
