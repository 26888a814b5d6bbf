/*
 * Menu button that opens the Hall of Fame, enabled only when MetaGame holds at least one recorded
 * game.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildMenuHallOfFame : UIBtnWide
{
	/// <summary>
	/// Rechecked on every activation, so a game recorded since the last visit enables the button.
	/// </summary>
	public void OnEnable () {
		List<GameStats> games = new List<GameStats>(MetaGame.GetInstance().gameStats);

		if (games.Count > 0) {
			btn.isEnabled = true;
		} else {
			btn.isEnabled = false;
		}
	}

	// ===========================================================
	// Public Methods
	// ===========================================================

	public override void OnClicked() {
		base.OnClicked();
		
		GuildState.GetInstance().changeState(GuildState.State.HallOfFame);
	}
}
