using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills one Hall of Fame row from a GameStats record: hero shield sprite, end date, difficulty,
/// outcome, time spent, defeated bosses and team banners. A null record hides the row instead.
/// </summary>
public class UIHallOfFameGame : MonoBehaviour {
	public GameStats currentGame;

	public UISprite shieldHero;
	public UILabel date;
	public UILabel difficulty;
	public UILabel status;

	public UILabel days;
	public List<UISprite> bosses = new List<UISprite>();
	public List<UISprite> teams = new List<UISprite>();

	/// <summary>
	/// Keeps the record in currentGame, even when it is null.
	/// </summary>
	public void refresh (GameStats game) {
		currentGame = game;

		if (currentGame == null) {
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);


		if (game.withDLCHero) {
			shieldHero.spriteName = "shield-hero-medium";
		} else {
			shieldHero.spriteName = "shield-hero";
		}

		// The zero-padded parts fill the localized hof_date template; day 5 and month 3 become
		// "05" and "03".
		string dayString = StringUtils.Format("{0:00}", game.endDate.Day);
		string monthString = StringUtils.Format("{0:00}", game.endDate.Month);
		string yearString = StringUtils.Format("{0:0000}", game.endDate.Year);
		date.text = StringUtils.Format(TextManager.GetText("hof_date"), dayString, monthString, yearString);

		if (game.difficulty == GameConfig.Difficulty.Normal) {
			difficulty.text = TextManager.GetText("menu_difficulty_easy");
		} else {
			difficulty.text = TextManager.GetText("menu_difficulty_normal");
		}

		// A status other than WIN, DEAD or CANCEL leaves the label's previous text in place; DEAD
		// and CANCEL pass game.currentFloor into their text.
		if (game.status == GameStats.STATUS.WIN) {
			status.text = TextManager.GetText("ui_victory");
		} else if (game.status == GameStats.STATUS.DEAD) {
			status.text = StringUtils.Format(TextManager.GetText("hof_lose"), game.currentFloor);
		} else if (game.status == GameStats.STATUS.CANCEL) {
			status.text = StringUtils.Format(TextManager.GetText("hof_cancel_game"), game.currentFloor);
		}

		// ui_nb_day receives the day count first and the hour count second.
		days.text = StringUtils.Format(TextManager.GetText("ui_nb_day"), game.nbDay, game.nbHour);

		// Fixed mapping of the seven boss flags to bosses[0] through bosses[6]; the list needs at
		// least seven entries, or the indexing throws.
		bosses[0].gameObject.SetActive(game.defeatLordWolf);
		bosses[1].gameObject.SetActive(game.defeatShear);
		bosses[2].gameObject.SetActive(game.defeatBarka);
		bosses[3].gameObject.SetActive(game.defeatDarkPaladin);
		bosses[4].gameObject.SetActive(game.defeatLordBarbarian);
		bosses[5].gameObject.SetActive(game.defeatNemesis);
		bosses[6].gameObject.SetActive(game.defeatFinalDuke);

		// All banners are hidden first, so slots filled by a larger team in an earlier refresh
		// don't stay visible.
		foreach(UISprite bannerSprite in teams) {
			bannerSprite.gameObject.SetActive(false);
		}

		int cpt = 0;
		// None slots are skipped and the rest packed from the left; teams must hold as many
		// entries as non-None units.
		foreach(BattleConfig.UnitType unitType in game.team) {
			if (unitType == BattleConfig.UnitType.None)
				continue;

			// A team of None, A, None, B lights teams[0] with A and teams[1] with B, and the rest
			// stay hidden.
			UISprite banner = teams[cpt];
			banner.gameObject.SetActive(true);
			banner.spriteName = UnitUtils.getSpritePortraitName(unitType, "banner_", string.Empty);
			cpt++;
		}
	}

}
