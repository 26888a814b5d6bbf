/*
 * Handles the description panel's cancel button. Passive skills and attack focus both return the
 * battle to move focus and disable the button. In any other case, the active skill is unselected.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIBattleDescriptionSkillItemCancel : Button {
	
	public override void OnClicked () {
		base.OnClicked();
		
		if(!isEnabled)
			return;
		
		if(BattleUI.Instance.descriptionSkillItem.skill != null && BattleUI.Instance.descriptionSkillItem.skill.isPassive){
			Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusMove);
			isEnabled = false;
			return;
		}
		
		if(Singleton<BattleState>.Instance.currentState == BattleState.State.UnitFocusAttack){
			Singleton<BattleState>.Instance.changeState(BattleState.State.UnitFocusMove);
			isEnabled = false;
			return;
		}
		
		Singleton<SkillManager>.Instance.unselectSkill();
	}
}
