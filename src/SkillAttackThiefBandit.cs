/*
 * Attack skill that, when the attacker carries a BuffInvisible, removes that buff and runs a
 * CheckTile pass on the attacker's tile before the normal attack begins.
 */
using UnityEngine;

[System.Serializable]
public class SkillAttackThiefBandit : SkillAttack {

	#region INIT
	public SkillAttackThiefBandit () {
	}
	#endregion

	#region SKILL BASE

	public override void startAttack () {
		BuffInvisible buff = Singleton<BuffManager>.Instance.getBuff(this.character, typeof(BuffInvisible)) as BuffInvisible;
		if (buff != null) {
			Singleton<BuffManager>.Instance.deleteBuff(this.character, buff);
			// The attack is started from the CheckTile callback, so it waits until the tile check
			// has finished.
			new CheckTile (this.character.tileCoord) {
				character = this.character,
				callback = delegate() {
					base.startAttack();
				}
			}.check();
		}
		else
		{
			base.startAttack();
		}
	}
	#endregion
}
