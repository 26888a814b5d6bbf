/*
 * Mercenary sheet on the main menu. It shows a lock panel for units whose type and setup are not
 * unlocked. It forwards unit selection to the mercenaries window's side panel and opens the
 * biography window for the linked unit.
 */
using UnityEngine;

public class UINGUnitSheet : UIUnitSheet
{
	public override bool checkLock()
	{
		// Returns true and shows the lock panel when this type with this setup is locked; a false
		// result leaves the sheet untouched. The name appears only when the base type is unlocked
		// and is "?" otherwise. Rogue always gets its normal shield.
		if (!MetaGame.GetInstance().unitIsUnlock(linkedUnit.type, linkedUnit.setup.type))
		{
			paper.gameObject.SetActive(false);
			lockContainer.gameObject.SetActive(true);
			if (MetaGame.GetInstance().unitIsUnlock(linkedUnit.type))
			{
				txtUnitNameLock.text = UnitUtils.getUnitName(linkedUnit.type);
			}
			else
			{
				txtUnitNameLock.text = "?";
			}
			if (linkedUnit.type == BattleConfig.UnitType.Rogue)
			{
				shieldLock.spriteName = UnitUtils.getSpriteShieldName(linkedUnit.type);
			}
			else if (MetaGame.GetInstance().unitIsUnlock(linkedUnit.type))
			{
				shieldLock.spriteName = UnitUtils.getSpriteShieldName(linkedUnit.type);
			}
			else
			{
				shieldLock.spriteName = UnitUtils.getSpriteShieldNameLocked(linkedUnit.type);
			}
			txtUnlock.text = MetaGame.GetInstance().getUnlockTxt(linkedUnit.type, linkedUnit.setup.type);
			return true;
		}
		return false;
	}

	public override bool selectUnit(Unit unit)
	{
		// Only a selection the base accepts is pushed on to the side panel.
		if (base.selectUnit(unit))
		{
			clickBtn();
			return true;
		}
		return false;
	}

	public override void clickBtn()
	{
		Singleton<UIWindowMercenaries>.Instance.setSideMercenary(currentMerc, currentMercType);
	}

	public void clickBiography()
	{
		// unitType must be set before show, because show reads it to fill the portrait and text.
		Singleton<UIMenu>.Instance.windowBiography.unitType = linkedUnit.type;
		Singleton<UIMenu>.Instance.windowBiography.show();
	}

	public override void refreshButton()
	{
		base.refreshButton();
		button.gameObject.SetActive(true);
		// Rogue sheets never show the button; the null check lets this run before a unit is
		// linked.
		if (linkedUnit != null && linkedUnit.type == BattleConfig.UnitType.Rogue)
		{
			button.gameObject.SetActive(false);
		}
	}
}
