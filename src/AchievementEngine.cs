/*
 * Holds the achievement names the game accepts, plus the default, do-nothing behaviour that
 * platform classes override. The constructor fills achievementsAvailable once and adds a DLC group
 * only when MetaGame's canHaveDLCNecropolis is true at that moment. Subclasses run this
 * constructor and use the list to filter unlocks. Every virtual method is empty except
 * showAchievementUI, which opens the in-game Achievements state.
 */
using UnityEngine;
using System.Collections.Generic;


public class AchievementEngine
{
	/// <summary>
	/// Public and mutable, so any code can change it after construction; membership is tested with
	/// Contains, so a duplicate entry changes nothing.
	/// </summary>
	public List<string> achievementsAvailable=new List<string>();
	
	public AchievementEngine() {
		achievementsAvailable.Add("ACH_THE_TEAM");
		achievementsAvailable.Add("ACH_THE_EXPERT");
		achievementsAvailable.Add("ACH_THE_TENSION");
		achievementsAvailable.Add("ACH_THE_DEAL");
		achievementsAvailable.Add("ACH_THE_BEST");
		achievementsAvailable.Add("ACH_THE_KNIGHT");
		achievementsAvailable.Add("ACH_THE_WOLF");
		achievementsAvailable.Add("ACH_THE_BARBARIAN");
		achievementsAvailable.Add("ACH_THE_PLAYER");
		achievementsAvailable.Add("ACH_THE_WEAPON");
		achievementsAvailable.Add("ACH_THE_ARMOR");
		achievementsAvailable.Add("ACH_THE_EXPLORER");
		achievementsAvailable.Add("ACH_THE_CURIOUS");
		achievementsAvailable.Add("ACH_THE_INSOMNIAC");
		achievementsAvailable.Add("ACH_THE_ACCIDENT");
		achievementsAvailable.Add("ACH_THE_PHILANTHROPIST");
		achievementsAvailable.Add("ACH_THE_ROBBER");
		achievementsAvailable.Add("ACH_THE_CONTENT");
		achievementsAvailable.Add("ACH_THE_VICTORY");
		achievementsAvailable.Add("ACH_THE_DIFFICULTY");
		achievementsAvailable.Add("ACH_THE_END");
		achievementsAvailable.Add("ACH_THE_LIEUTNANT");
		achievementsAvailable.Add("ACH_THE_COMMAND");
		achievementsAvailable.Add("ACH_THE_EGG");
		achievementsAvailable.Add("ACH_THE_COMBO");
		achievementsAvailable.Add("ACH_THE_CAUSE");
		achievementsAvailable.Add("ACH_THE_FOUR_END");
		achievementsAvailable.Add("ACH_THE_JESTER");
		achievementsAvailable.Add("ACH_THE_MENESTREL");
		achievementsAvailable.Add("ACH_THE_BORROW");
		achievementsAvailable.Add("ACH_THE_TRAITOR");
		achievementsAvailable.Add("ACH_THE_INCORRUPTIBLE");
		achievementsAvailable.Add("ACH_THE_CORRUPTIBLE");
		// Checked only at construction: if DLC becomes available later, these 15 names stay
		// missing until a new engine is built. Without it, only the 33 names above are listed.
		if ( MetaGame.GetInstance().canHaveDLCNecropolis() ) {
			achievementsAvailable.Add("ACH_THE_NECROPOLIS");
			achievementsAvailable.Add("ACH_THE_SKELETON_KING");
			achievementsAvailable.Add("ACH_DARION");
			achievementsAvailable.Add("ACH_HALFARUS");
			achievementsAvailable.Add("ACH_THEOGAL");
			achievementsAvailable.Add("ACH_MELEDAR");
			achievementsAvailable.Add("ACH_MELIC");
			achievementsAvailable.Add("ACH_JEDA");
			achievementsAvailable.Add("ACH_VELANA");
			achievementsAvailable.Add("ACH_ZOE");
			achievementsAvailable.Add("ACH_ERUS");
			achievementsAvailable.Add("ACH_MALDA");
			achievementsAvailable.Add("ACH_HERO");
			achievementsAvailable.Add("ACH_THE_VAMPIRE");
			achievementsAvailable.Add("ACH_THE_MATRIX");
		}
	}	
	public virtual void authenticate() {
	}	

	
	public virtual void unlock(string achievement) {			
	}
	public virtual void refresh(string achievement) {
	}
	public virtual void reset(string achievement) {
	}		
	public virtual void reset() {
	}		
	/// <summary>
	/// The fallback screen for every platform class that does not override this method.
	/// </summary>
	public virtual void showAchievementUI() {
		GuildState.GetInstance().changeState(GuildState.State.Achievements);
	}
}
