/*
 * Lets the unit mount or leave a watchtower on the tile it stands on. initSkill spawns a hidden
 * tower sprite under the battle layer, and every other method uses it. Selecting the skill
 * previews the tower on the unit's tile. Clicking that same tile calls use, which flips isMount.
 * Mounting adds a range buff, lifts the unit's sprite and keeps the tower shown; unmounting undoes
 * all three. While isMount is true, showUI and hideUI leave the tower visible, and unitDead resets
 * the sprite offset and hides the tower.
 */
using UnityEngine;

[System.Serializable]
public class SkillArcherWatchTower : Skill
{

	[System.NonSerialized]
	[DoNotSerialize] private HexaBuildingWatchTower	watchtower;
	/// <summary>
	/// Extra range handed to BuffWatchTower.create and inserted into the unmounted description.
	/// </summary>
	public int	bonusRange = 1;
	public bool	isMount;
	/// <summary>
	/// When true, unmounting adds nbPACost back to the unit's current PA.
	/// </summary>
	public bool	isMountFree;

	public SkillArcherWatchTower()
	{
		isSkill = true;
		unfocusUnit = true;
		mustInteractWithBattle = false;
	}

	public override void initSkill()
	{
		GameObject	go = Object.Instantiate(Singleton<Library>.Instance.prefabSkillArcherWatchTower) as GameObject;
		watchtower = go.GetComponent<HexaBuildingWatchTower>();
		go.transform.parent = Singleton<BattleLayer>.Instance.transform;
		watchtower.initSprite();
		watchtower.hide();

		isMount = false;

		base.initSkill();
	}
	/// <summary>
	/// The only valid target is the unit's own tile, so a click always toggles in place.
	/// </summary>
	public override bool	isAllowedUpdate(Vector3 dest)
	{
		if (character.tileCoord == dest)
			return (true);
		else
			return (false);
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
	public override void unitDead()
	{
		base.unitDead();

		if (isMount == true)
		{
			character.changeShifPos(Vector3.zero);
		}
		watchtower.hide();
	}
	public override bool showUI()
	{
		if (!base.showUI())
			return (false);

		if (isMount == false)
		{
			// Moved to the unit's current tile each time, since the unit may have walked since the
			// last preview.
			watchtower.teleport(character.tileCoord);
			watchtower.show(0.5f);
		}

		return (true);
	}
	public override bool hideUI()
	{
		if (!base.hideUI())
			return (false);

		if (isMount == false)
		{
			watchtower.hide();
		}

		return (true);
	}
	public override bool onClick(Vector3 dest)
	{
		if (!base.onClick(dest))
			return (false);

		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		use();

		return (true);
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		if (isMount == false)
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_watchtower_mount", character.gameObject);
			mountTower();
		}
		else
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_watchtower_unmount", character.gameObject);
			unmountTower();
		}

		return (true);
	}
	public void	mountTower()
	{
		Buff		buff = BuffWatchTower.create(character, bonusRange);
		Singleton<BuffManager>.Instance.addBuff(character, buff);
		// The buff is applied at once, not at a later turn event.
		buff.use(null);

		isMount = true;
		watchtower.show(1f);
		mustInteractWithBattle = false;
		// Raises the sprite 2.5 units on y to sit on the tower; unmountTower and unitDead reset it
		// to zero.
		character.changeShifPos(new Vector3(0f, 2.5f, 0f));

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}
	public void	unmountTower()
	{
		if (isMountFree)
		{
			character.battlePACurrent += nbPACost;
		}

		// Looked up by type rather than kept in a field, so whichever BuffWatchTower the unit
		// carries is the one deleted.
		BuffWatchTower	buff = Singleton<BuffManager>.Instance.getBuff(character, typeof(BuffWatchTower)) as BuffWatchTower;
		Singleton<BuffManager>.Instance.deleteBuff(character, buff);

		isMount = false;
		watchtower.hide();
		mustInteractWithBattle = false;
		character.changeShifPos(Vector3.zero);

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}
	public		override bool	gainXP()
	{
		return (false);
	}
	public override bool	autoUse()
	{
		if (base.autoUse())
			return (true);
		else
			return (false);
	}
	public override string	getDescription()
	{
		// While mounted, the description uses variant 1 with no value; otherwise it uses the
		// default text filled with bonusRange.
		if (isMount == true)
			return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID, 1)));
		else
			return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID), bonusRange));
	}
}
