/*
 * Ranged dagger throw: range 0 to 3 without diagonals, 50% damage, cannot miss or be dodged, and
 * does not end invisibility. Each successful hit adds a poison buff to the target and shows a text
 * popup.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinKnife : SkillAttackAssassin
{
	public int	percentDamagesAttack = 50;

	public SkillAssassinKnife()
	{
		isSkill = true;
		nbTurnCouldown = 1;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		canPoison = false;
	}

	public override void initSkill()
	{
		getAttackData();

		// Set before base.initSkill runs, while the flags and range below are set after it, so
		// they win over anything it assigns.
		percentDamages = percentDamagesAttack;
		base.initSkill();

		isMissable = false;
		isDodgeable = false;

		attackStatus = BattleConfig.AttackStatus.Range;
		minRange = 0;
		range = 3;
		area.algo = TileArea.Algo.NoDiagonals;
		// Computed from getRange after range is set to 3, so the area follows the new range.
		area.areaRange = getRange();

		projectile = new IsoProjectile();
		projectile.hitType = IsoHit.Type.Simple;
		projectile.type = IsoProjectile.ProjectileType.Dagger;
		stopInvisible = false;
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
		base.startAttack();

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_jeda_dagger_waltz", character.gameObject);
	}
	public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		// Poison is added only when the base attack reports success.
		if (!base.endAttack(target, fight))
			return (false);

		HexaFX	fx = new HexaFX(HexaFX.Type.Texte, target.transform.position);
		fx.changeText(TextManager.GetText("ui_poison"));
		BuffPoison		buff = BuffPoison.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, buff);

		return (true);
	}
	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}
