/*
 * Guard skill that relies on invisibility instead of guarding. A new unit turns invisible on one
 * of two random outcomes; at each turn start it may only turn invisible again if it is not
 * invisible already, and at turn end an invisibility not gained during that turn is removed.
 * canInvisible and useInvisibility carry this state between the turn hooks and addBuff.
 */
using UnityEngine;

[System.Serializable]
public class SkillGuardThiefBandit : SkillGuard {

    #region VARIABLE

    /// <summary>
    /// Set when addBuff applies invisibility and cleared in beginTurn, so endTurn can tell whether
    /// the buff was gained this turn.
    /// </summary>
    public bool useInvisibility;

    /// <summary>
    /// False for a turn that began while already invisible, which blocks addBuff and sends useGuard
    /// to the base guard.
    /// </summary>
    public bool canInvisible = true;

	#endregion

	#region INIT

	public SkillGuardThiefBandit () {
		this.isSpecial = true;
    }

	#endregion

	#region SKILL BASE

	public override void initSpawn () {
		base.initSpawn ();
        // Range(0, 2) compared with 0 decides whether the unit starts invisible.
        if (RandomConfig.Range(0, 2) == 0) {
            this.addBuff();

        }
	}

	public override void useGuard () {
		// While invisibility is still available, the guard action ends without running the base
		// guard.
		if (this.canInvisible) {
			this.endUseGuard();
		}
		else
		{
			base.useGuard();
		}
	}

	public override void addBuff () {
		if (!Singleton<BuffManager>.Instance.isInvisible(this.character) && this.canInvisible) {
			BuffInvisible buffInvisible = BuffInvisible.create(this.character);
			Singleton<BuffManager>.Instance.addBuff (this.character, buffInvisible);
			buffInvisible.use(null);
			this.useInvisibility = true;
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
				new HexaFX(HexaFX.Type.SmokePuff, this.character.transform.position, null);
				HexaFX textFX = new HexaFX(HexaFX.Type.Texte, this.character.transform.position, null);
				textFX.changeText(TextManager.GetText("ui_invisible"));
			}
		}
	}

	public override void beginTurn () {
		base.beginTurn();
		this.useInvisibility = false;
		if (Singleton<BuffManager>.Instance.isInvisible(this.character)) {
			this.canInvisible = false;
		}
		else
		{
			this.canInvisible = true;
		}
	}
	public override bool needPA () {
		return false;
	}

	public override void endTurn () {
		base.endTurn();

		// Example: invisible at turn start, so canInvisible is false, addBuff does nothing,
		// useInvisibility stays false, and the buff is removed here.
		if (!this.useInvisibility && Singleton<BuffManager>.Instance.isInvisible(this.character)) {
			this.stopInvisibility();
		}
	}
	public void stopInvisibility () {
		BuffInvisible buff = Singleton<BuffManager>.Instance.getBuff(this.character, typeof(BuffInvisible)) as BuffInvisible;
		if (buff != null) {
			Singleton<BuffManager>.Instance.deleteBuff(this.character, buff);
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
				new HexaFX(HexaFX.Type.SmokePuff, this.character.transform.position, null);
			}
		}
	}
	#endregion
}
