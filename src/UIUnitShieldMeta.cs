/*
 * Class shield on the main-menu meta screens. refresh shows a real or locked shield according to
 * MetaGame's unlock state, shows a quest-complete marker, and hides the Dark Druid shield without
 * the Necropolis DLC. focus and blur use the base shield only for unlocked units. Locked units
 * keep the "?" label and the locked sprite in every button state.
 */
using UnityEngine;

public class UIUnitShieldMeta : UIUnitShield
{
	public UISprite nCPQuestComplete;

	protected override void hoverSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_hover_dialogue", base.gameObject);
	}

	protected override void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_select_character", base.gameObject);
	}

	public override void OnSelect(bool select)
	{
		// OnClick runs on both select and deselect, so a controller selection behaves like a
		// click.
		base.OnSelect(select);
		OnClick();
	}

	public override void refresh()
	{
		base.refresh();
		// Empty slots keep whatever the base refresh set.
		if (unitType == BattleConfig.UnitType.None)
		{
			return;
		}
		if (unitType == BattleConfig.UnitType.DarkDruid && !MetaGame.GetInstance().canHaveDLCNecropolis())
		{
			base.gameObject.SetActive(false);
			return;
		}
		// The marker is hidden first and shown again only when nCPQuestIsUnlock is true for this
		// type.
		nCPQuestComplete.gameObject.SetActive(false);
		if (MetaGame.GetInstance().nCPQuestIsUnlock(unitType))
		{
			nCPQuestComplete.gameObject.SetActive(true);
		}
		if (MetaGame.GetInstance().unitIsUnlock(unitType))
		{
			btn.normalSprite = UnitUtils.getSpriteShieldName(unitType);
			btn.hoverSprite = UnitUtils.getSpriteShieldNameSelect(unitType);
			btn.pressedSprite = UnitUtils.getSpriteShieldNameSelect(unitType);
		}
		else
		{
			// Locked units get the locked sprite for the normal, hover and pressed states alike,
			// so hovering shows nothing new.
			nameLbl.text = "?";
			btn.normalSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
			btn.hoverSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
			btn.pressedSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
		}
	}

	public override void blur()
	{
		if (unitType == BattleConfig.UnitType.None)
		{
			return;
		}
		// Unlocked units use the base blur; locked ones skip it and re-apply the locked label and
		// sprites instead.
		if (MetaGame.GetInstance().unitIsUnlock(unitType))
		{
			base.blur();
			return;
		}
		nameLbl.text = "?";
		btn.normalSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
		btn.hoverSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
		btn.pressedSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
	}

	public override void focus()
	{
		if (unitType == BattleConfig.UnitType.None)
		{
			return;
		}
		// The same split as blur: unlocked units get the base focus, and locked ones only the
		// locked look.
		if (MetaGame.GetInstance().unitIsUnlock(unitType))
		{
			base.focus();
			return;
		}
		nameLbl.text = "?";
		btn.normalSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
		btn.hoverSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
		btn.pressedSprite = UnitUtils.getSpriteShieldNameLocked(unitType);
	}
}
