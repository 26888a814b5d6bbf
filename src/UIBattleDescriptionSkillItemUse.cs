/*
 * Handles the description panel's use button: it keeps the skill-use interface, triggers the
 * active skill and disables itself until refreshSkill enables it again.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIBattleDescriptionSkillItemUse : Button {
	
	public override void OnClicked () {
		base.OnClicked();
		
		if(!isEnabled)
			return;
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattleSkillUse);
		Singleton<SkillManager>.Instance.activeSkill.useSkill();
		
		isEnabled = false;
	}
}
