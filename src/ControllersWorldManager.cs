/*
 * Lets the gamepad pick and trigger world-map interactions on the hexes around the hero.
 * ControllersManager.Update calls Update each frame while the pad is active, and the static
 * interactionSelected carries the choice between frames. Nothing happens outside the game, outside
 * the InGame interface, or outside the PlayerFocus state.
 */
using UnityEngine;
using InControl;

public class ControllersWorldManager {

	public static HexaInteraction interactionSelected;

	public static void reset(){
		interactionSelected = null;
	}

	public static void Update(){
		if(!GameConfig.inGame)
			return ;

		if(!Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGame))
			return ;

		if(WorldMapState.GetInstance().currentState != WorldMapState.State.PlayerFocus)
			return ;

		// Reapplies the highlight each frame if the chosen interaction has lost its hover state.
		if(interactionSelected != null && !interactionSelected.isOver)
			interactionSelected.rollover();


		InputDevice inputDevice = InputManager.ActiveDevice;
		if(inputDevice == null)
			return ;

		if(inputDevice.Direction.Vector != Vector2.zero){
			// The stick must pass 0.5 on at least one axis before a neighbour is chosen.
			if(Mathf.Abs(inputDevice.Direction.Vector.x) > 0.5f || Mathf.Abs(inputDevice.Direction.Vector.y) > 0.5f){
				Vector3 selectedHeroPos = WorldMap.GetInstance().hero.tileCoord;
				Vector3 selectedCursorPos = new Vector3(selectedHeroPos.x + inputDevice.Direction.Vector.x, selectedHeroPos.y + inputDevice.Direction.Vector.y, 0);
				
				Vector3 diffVector = selectedCursorPos - selectedHeroPos;
				Vector3 xAxis = Vector3.right;
				
				// diffVector equals the stick vector, and Vector3.Angle gives an unsigned 0 to 180
				// value, so a downward stick negates it; for example, (0, -1) gives 90, which
				// becomes -90.
				float angleWorldmap = Vector3.Angle(diffVector, xAxis);						
				if(selectedCursorPos.y < selectedHeroPos.y){
					angleWorldmap = -angleWorldmap;
				}

				HexaTool.neighboorPos nPos = HexaTool.getNearDirectionByAngle(selectedHeroPos, angleWorldmap);
				Vector3 pos = HexaTool.getNeighboorPosition(nPos, selectedHeroPos);
				HexaInteraction gameInteraction = WorldMapUI.GetInstance().getInteraction(pos);

				// When the nearest hex has no interaction, the two hexes on either side of that
				// direction are tried in order; for example, Left falls back to BottomLeft, then
				// TopLeft.
				if(gameInteraction == null){					
					HexaTool.neighboorPos nPos1 = HexaTool.neighboorPos.Right;
					HexaTool.neighboorPos nPos2 = HexaTool.neighboorPos.Right;

					switch(nPos){
					case HexaTool.neighboorPos.BottomLeft:
						nPos1 = HexaTool.neighboorPos.BottomRight;
						nPos2 = HexaTool.neighboorPos.Left;
						break;
					case HexaTool.neighboorPos.Left:
						nPos1 = HexaTool.neighboorPos.BottomLeft;
						nPos2 = HexaTool.neighboorPos.TopLeft;
						break;
					case HexaTool.neighboorPos.TopLeft:
						nPos1 = HexaTool.neighboorPos.Left;
						nPos2 = HexaTool.neighboorPos.TopRight;
						break;
					case HexaTool.neighboorPos.TopRight:
						nPos1 = HexaTool.neighboorPos.TopLeft;
						nPos2 = HexaTool.neighboorPos.Right;
						break;
					case HexaTool.neighboorPos.Right:
						nPos1 = HexaTool.neighboorPos.TopRight;
						nPos2 = HexaTool.neighboorPos.BottomRight;
						break;
					case HexaTool.neighboorPos.BottomRight:
						nPos1 = HexaTool.neighboorPos.Right;
						nPos2 = HexaTool.neighboorPos.BottomLeft;
						break;
					}

					pos = HexaTool.getNeighboorPosition(nPos1, selectedHeroPos);
					gameInteraction = WorldMapUI.GetInstance().getInteraction(pos);

					if(gameInteraction == null){
						pos = HexaTool.getNeighboorPosition(nPos2, selectedHeroPos);
						gameInteraction = WorldMapUI.GetInstance().getInteraction(pos);
					}
				}

				// The highlight moves only to a different interaction, and the old one is rolled
				// out first.
				if(gameInteraction != null && gameInteraction != interactionSelected){
					if(interactionSelected != null)
						interactionSelected.rollout();

					interactionSelected = gameInteraction;
					interactionSelected.rollover();
				}
			}
		}

		if(inputDevice.Action1.WasPressed){
			if(interactionSelected != null){
				interactionSelected.onColliderClick();
				// Clearing the choice after activation means the next stick movement picks afresh.
				interactionSelected = null;
			}
		}

	}
}
