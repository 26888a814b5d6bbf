/*
 * Protection aura around the caster. use sets isActive, rebuilds areaProtection (range 1, no
 * diagonals, excluding the caster's tile) and gives each living ally inside it a BuffProtection
 * tied to this caster. While active, move and death events keep the buffs in step: a caster move
 * rechecks the whole team, and an ally's move or death rechecks that unit. beginTurn and the
 * caster's death clear every buff from this caster and turn the aura off, so it lasts until the
 * caster's next turn.
 */
using UnityEngine;

[System.Serializable]
public class SkillProtection : Skill
{
	[System.NonSerialized]
	[DoNotSerialize] public bool isActive = false;
	[System.NonSerialized]
	[DoNotSerialize] public TileArea areaProtection;

	public SkillProtection()
	{
		isSkill = true;
		nbTurnCouldown = 4;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = false;
		isSpecial = true;
	}

	public override void beginTurn()
	{
		base.beginTurn();

		clearAllBuff();
		isActive = false;
	}

	/// <summary>
	/// The area is created at spawn, so focus and showUI rely on initSpawn having run.
	/// </summary>
	public override void initSpawn()
	{
		base.initSpawn();

		areaProtection = new TileArea();
		areaProtection.startTile = character.tileCoord;
		areaProtection.algo = TileArea.Algo.NoDiagonals;
		areaProtection.walkable = TileArea.Walkable.Both;
		areaProtection.returnStart = false;
		areaProtection.areaRange = 1;
	}

	public override void selected()
	{
		focus();
		showUI();
		start();
		base.selected();
	}

	public override void unselected()
	{
		base.unselected();
		hideUI();
		end();
	}

	public override bool showUI()
	{
		if (!base.showUI())
			return (false);

		int index = 0;

		foreach (var n in areaProtection.allowedTiles)
		{
			if (TileUtils.isOutOfLimit(n.position))
				continue;

			// Markers are placed only in the skill-selected state, and the shared pool must hold
			// at least as many entries as shown tiles.
			if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected)
			{
				Singleton<Library>.Instance.prefabsAttack[index].setType(HexaBG.Type.Buff);
				Singleton<Library>.Instance.prefabsAttack[index].teleport(n.position);
				Singleton<Library>.Instance.prefabsAttack[index].show();

				++index;
			}
		}

		return (true);
	}
	public override bool hideUI()
	{
		if (!base.hideUI())
			return false;

		for (int i = 0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++)
		{
			Singleton<Library>.Instance.prefabsAttack[i].hide();
		}

		return (true);
	}

	public override bool focus()
	{
		areaProtection.reset();
		areaProtection.startTile = character.tileCoord;
		areaProtection.refresh();
		return (true);
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		hideUI();
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_hero_trishield", character.gameObject);
		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		new HexaFX(HexaFX.Type.Restore, character.transform.position);

		// Called straight from use, with no delay after the effect.
		endAnimation();

		return (true);
	}
	
	public void	endAnimation()
	{
		isActive = true;

		focus();
		checkAllUnits();

		// Run after checkAllUnits, so the buffs are in place before the skill is unselected.
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}

	public override void unitDead()
	{
		base.unitDead();
		if (!isActive)
			return;

		clearAllBuff();
	}

	public override void	endMoveStep(HexaBattleUnit unit)
	{
		if (!isActive)
			return;

		// When the caster moves, the area shifts, so it is rebuilt and every ally is rechecked.
		if (unit == character)
		{
			focus();
			checkAllUnits();
			return ;
		}

		// Enemy moves are ignored.
		if (unit.team.isAlly(character.team))
		{
			checkUnit(unit);
			return ;
		}
	}
	public override void	endMove(HexaBattleUnit unit)
	{
		// A finished move is handled the same way as a single step.
		endMoveStep(unit);
	}
	public override void	unitDead(HexaBattleUnit unit)
	{
		base.unitDead(unit);
		if (!isActive)
			return;

		// The caster's own death removes its buff from every unit.
		if (unit == character)
		{
			/* Remove Buff on all unit */
			clearAllBuff();
			return ;
		}

		if (unit.team.isAlly(character.team))
		{
			checkUnit(unit);
			return ;
		}
	}
	public void	checkAllUnits()
	{
		// The caster is skipped below, so it never buffs itself.
		var units = UnitsManager.getCharactersNotDead(character.team);
		if (units != null)
		{
			foreach (var n in units)
			{
				if (n == character)
					continue ;
				checkUnit(n);
			}
		}
	}
	void	checkUnit(HexaBattleUnit unit)
	{
		// Looked up per caster, so buffs from different casters stay separate.
		var buff = Singleton<BuffManager>.Instance.getBuffProtection(unit, character);

		if (!isActive)
			return;

		if (character.team.isEnemy(unit.team))
			return;

		// A dead ally loses this caster's buff.
		if (unit.isDead && buff != null)
		{
			Singleton<BuffManager>.Instance.deleteBuff(unit, buff);
			return;
		}

		if (isInBonusArea(unit))
		{
			// An ally already holding this caster's buff does not get a second one.
			if (buff == null)
			{
				Singleton<BuffManager>.Instance.addBuff(unit, getBuff(unit));
			}
		}
		else
		{
			// An ally outside the area loses this caster's buff.
			if (buff != null)
			{
				Singleton<BuffManager>.Instance.deleteBuff(unit, buff);
			}
		}
	}

	private bool	isInBonusArea(HexaBattleUnit unit)
	{
		foreach (var n in areaProtection.allowedTiles)
		{
			// Exact tile match against the current area; the caster's own tile is not in it.
			if (n.position == unit.tileCoord)
				return (true);
		}
		return (false);
	}
	public void	clearAllBuff()
	{
		// Scans units of every team, so the buff is removed wherever it ended up.
		foreach (var n in Singleton<UnitsManager>.Instance.listUnits)
		{
			BuffProtection buff = Singleton<BuffManager>.Instance.getBuffProtection(n.getCharacter(), character);
			if (buff != null)
			{
				Singleton<BuffManager>.Instance.deleteBuff(n.getCharacter(), buff);
			}
		}
	}

	public BuffProtection	getBuff(HexaBattleUnit unit)
	{
		// Ties the buff to this caster, which is how getBuffProtection finds it later.
		BuffProtection buff = BuffProtection.create(unit, character);
		return (buff);
	}

	public override string	getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}
