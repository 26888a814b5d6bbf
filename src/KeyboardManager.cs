/*
 * Polls keyboard shortcuts every frame and turns key releases into clicks on existing UI buttons,
 * so keys and mouse share one code path. Which button a key presses depends on whether the game is
 * running, whether a battle is on, and which ControllersManager interfaces are active. Each
 * `return` leaves Update entirely, so keys checked later are ignored for that frame.
 */
using UnityEngine;

public class KeyboardManager : Singleton<KeyboardManager>
{
		public void Start ()
		{

		}

		/// <summary>
		/// Second inventory key beside I: A under a French system language and Q otherwise; A sits
		/// where Q does on the AZERTY layout.
		/// </summary>
		public static KeyCode getAltInventory ()
		{
			if (Application.systemLanguage == SystemLanguage.French)
					return KeyCode.A;
			else
					return KeyCode.Q;
		}

		/// <summary>
		/// Second map key beside M: Z under a French system language and W otherwise.
		/// </summary>
		public static KeyCode getAltMap ()
		{
			if (Application.systemLanguage == SystemLanguage.French)
					return KeyCode.Z;
			else
					return KeyCode.W;
		}

		public void Update ()
		{
			if (Input.GetKeyUp (KeyCode.I) || Input.GetKeyUp (getAltInventory())) {
					if (GameConfig.inGame) {
						// In battle the key opens the bag; on the world map it opens the team
						// panel, but only when canInputWorldmap allows world-map input.
						if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
								UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag.OnClicked ();
						} else if(Singleton<UIWindowManager>.Instance.canInputWorldmap()){
							UnitySingletonPersistent<UIGame>.Instance.bottomBar.btnTeam.OnClicked ();
						}
					}
			}

			if (Input.GetKeyUp (KeyCode.M) || Input.GetKeyUp(getAltMap())) {
					if (GameConfig.inGame) {
						// The map opens only outside battle.
						if (!WorldMapState.GetInstance ().isInBattle () && Singleton<UIWindowManager>.Instance.canInputWorldmap()) {
							UnitySingletonPersistent<UIGame>.Instance.bottomBar.btnMap.OnClicked ();
						}
					}
			}

			// Escape takes the first matching case, and several interfaces can be active at once.
			// For example, with MenuOptions and MenuStart both active, the options close and the
			// application does not quit.
			if (Input.GetKeyUp (KeyCode.Escape)) {
					if (GameConfig.inGame) {
						// Escape does nothing during intro, game-over and end sequences.
						if (WorldMapState.GetInstance().currentState == WorldMapState.State.GameoverEnd
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.GameoverStart 
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.IntroStart 
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.IntroEnd 
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.EndGame
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.EndEnd
                        || WorldMapState.GetInstance().currentState == WorldMapState.State.EndMap) {
								return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuOptions)) {
								UnitySingletonPersistent<UIGame>.Instance.closeOption ();
								return;
						}
						else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameVictoryEnd)) {
							UnitySingletonPersistent<UIGame>.Instance.endWindow.end ();
							return;
						}
						else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameDefeatEnd)) {
							UnitySingletonPersistent<UIGame>.Instance.gameoverWindow.end ();
							return;
						} else if (WorldMapState.GetInstance().isInBattle() && 
                            UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.isDisplay) {
								UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.btnCancel.OnClicked ();
								return;
						} else if (!WorldMapState.GetInstance().isInBattle() && 
                            Singleton<UIWindowManager>.Instance.closeAllButEvents()) {
								return;
						} else {
								UnitySingletonPersistent<UIGame>.Instance.topBar.btnSaveAndQuit.OnClicked();
						}
					} else {
						if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuOptions)) {
							// Escape in the options menu clicks Apply and then Cancel, in that
							// order.
							Singleton<UIMenu>.Instance.windowOptions.GetComponentInChildren<BtnApply>().OnClicked();
							Singleton<UIMenu>.Instance.windowOptions.GetComponentInChildren<BtnCancelOptions>().OnClicked();
							return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuAchievement)) {
							Singleton<UIMenu>.Instance.windowAchievements.GetComponentInChildren<BtnCancelAchievement>().OnClicked();
							return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuCredits)) {
							Singleton<UIMenu>.Instance.windowCredits.GetComponentInChildren<BtnCancelCredits>().OnClicked();
							return;
                        } else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuGetDLCNecropolis)) {
                            Singleton<UIMenu>.Instance.windowDLCNecropolis.GetComponentInChildren<BtnDLCNecropolisCancel>().OnClicked();
                            return;
                        } else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuGetFullGame)) {
                            Singleton<UIMenu>.Instance.windowFullGame.GetComponentInChildren<BtnFullGameCancel>().OnClicked();                     
                            return;
                        } else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuHallOfFame)) {
							Singleton<UIMenu>.Instance.windowHallOfFame.GetComponentInChildren<BtnCancelHallOfFame>().OnClicked();
							return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuMercenaries)) {
							Singleton<UIMenu>.Instance.windowMercenaries.GetComponentInChildren<BtnCancelMercenaries>().OnClicked();
							return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuMercenariesBiography)) {
							Singleton<UIMenu>.Instance.windowBiography.GetComponentInChildren<BtnCancelBiography>().OnClicked();
							return;
						} else if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuNewGame)) {
							Singleton<UIMenu>.Instance.windowNewGame.GetComponentInChildren<BtnBackToMainMenu>().OnClicked();
							return;
                        } else if(Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.MenuStart)){
                            Debug.Log("Exit");
                            Application.Quit();
                            return;
                        }
					}
			}

			// Tab and Shift cycle forward and backward through units in battle; an active pause
			// interface ends this frame's key handling.
			if (Input.GetKeyUp (KeyCode.Tab)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						UnitySingletonPersistent<BattleUI>.Instance.uiUnitActive.selectNextUnit ();
					}
			}

			if (Input.GetKeyUp (KeyCode.RightShift) || Input.GetKeyUp (KeyCode.LeftShift)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						UnitySingletonPersistent<BattleUI>.Instance.uiUnitActive.selectPrevUnit ();
					}
			}

			// Number keys 1 to 4 map to attack, bag, first skill and second skill.
			if (Input.GetKeyUp (KeyCode.Alpha1)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnAtk.OnClicked ();
					}
			}

			if (Input.GetKeyUp (KeyCode.Alpha2)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag.OnClicked ();
					} 
			}

			if (Input.GetKeyUp (KeyCode.Alpha3)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle () && UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills.Count > 0) {
						UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills[0].OnClicked ();
					} 
			}

			if (Input.GetKeyUp (KeyCode.Alpha4)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						
						// The second slot is used only if it holds a skill; otherwise the
						// defensive skill button is clicked, if it is active and enabled.
						if (UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills.Count > 1 && UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills [1].skill != null) {
							UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkills [1].OnClicked ();
						}else if(UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkillDefensive.gameObject.activeSelf && UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkillDefensive.enabled){
							UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnSkillDefensive.OnClicked();
						}
					} 
			}

			if (Input.GetKeyUp (KeyCode.Space)) {
					if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGamePause)) {
							return;
					} else if (GameConfig.inGame && WorldMapState.GetInstance ().isInBattle ()) {
						// Space presses the wait button through OnClick, not the OnClicked used by
						// the other buttons.
						UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnWait.OnClick ();
					}
			}
		}
}
