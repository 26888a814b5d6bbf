/*
 * Portrait button for one player character in the battle banner strip. updateUI picks the shield
 * sprites from the unit's type and disables the button when TurnManager will not select the unit
 * or it is not the player's turn. It shows the rollover for the active unit, writes life and
 * armor, and lays out action-point pips. A click, outside the InitGame state and during the
 * player's turn, forwards the unit's tile to TurnManager when the unit is selectable.
 */
using UnityEngine;

public class UIUnitInfoBanner : ButtonBump
{
	public UISprite banner;
	public UISprite rollOver;

	public UISprite PA1;
	public UISprite PA2;

	public UILabel life;
	public UILabel armor;

	[System.NonSerialized]
	public HexaBattleUnit character;

	public void clear()
	{
		// Drops the character and hides both the rollover and the banner; refresh brings it back.
		character = null;
		unselect();
		hide();
	}

	public override void show()
	{
		gameObject.SetActive(true);
	}

	public override void hide()
	{
		gameObject.SetActive(false);
	}

	public void updateUI()
	{
		if (character == null)
		{
			return;
		}

		isEnabled = true;

		// Each button state uses the type's small shield with a suffix: none, "-select" for hover
		// and press, "-grey" when disabled.
		btn.normalSprite		= UnitUtils.getSpritePortraitName(character.type, "shield-small-", ""); 
		btn.hoverSprite			= UnitUtils.getSpritePortraitName(character.type, "shield-small-", "-select");
		btn.pressedSprite		= UnitUtils.getSpritePortraitName(character.type, "shield-small-", "-select");
		btn.disabledSprite		= UnitUtils.getSpritePortraitName(character.type, "shield-small-", "-grey");

		if (!Singleton<TurnManager>.Instance.canSelectUnit(character) || Singleton<TurnManager>.Instance.currentTurn != Singleton<UnitsManager>.Instance.playerTeam)
		{
			isEnabled = false;
		}

		if (character == Singleton<UnitsManager>.Instance.activeUnit)
		{
			select();
		}
		else
		{
			unselect();
		}

		life.text = character.lifeCurrent.ToString();
		armor.text = character.armorCurrent.ToString();

		// A disabled banner shows no pips. Two pips sit at x = -14 and 14, one sits at x = 0. Any
		// other count leaves the pips as they were.
		if (character.battlePACurrent == 0 || !isEnabled)
		{
			PA1.gameObject.SetActive(false);
			PA2.gameObject.SetActive(false);
		}
		else if (character.battlePACurrent == 2)
		{
			PA1.gameObject.SetActive(true);
			PA1.transform.localPosition = new Vector3(-14, -35, 0);

			PA2.gameObject.SetActive(true);
			PA2.transform.localPosition = new Vector3(14, -35, 0);
		}
		else if (character.battlePACurrent == 1)
		{
			PA1.gameObject.SetActive(true);
			PA1.transform.localPosition = new Vector3(0, -35, 0);

			PA2.gameObject.SetActive(false);
			PA2.transform.localPosition = new Vector3(0, -35, 0);
		}
	}

	public void refresh(HexaBattleUnit unit)
	{
		character = unit;
		updateUI();
	}

	public void select()
	{
		// The highlight uses the same "-select" shield as hover, resized to its native size.
		rollOver.spriteName		= UnitUtils.getSpritePortraitName(character.type, "shield-small-", "-select");
		rollOver.MakePixelPerfect();

		rollOver.gameObject.SetActive(true);
	}

	public void unselect()
	{
		rollOver.gameObject.SetActive(false);
	}

	public override void OnClicked()
	{
		base.OnClicked();

		if (Singleton<TurnManager>.Instance.currentTurn != Singleton<UnitsManager>.Instance.playerTeam)
		{
			return;
		}

		// Clicks during InitGame are ignored even on the player's turn.
		if (Singleton<BattleState>.Instance.currentState ==  BattleState.State.InitGame)
		{
			return;
		}

		if (character == null)
		{
			return;
		}

		if (Singleton<TurnManager>.Instance.canSelectUnit(character))
		{
			Singleton<TurnManager>.Instance.clickOn(character.tileCoord);
		}
	}
}
