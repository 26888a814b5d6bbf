/*
 * A controller-driven cursor for the battle view. move offsets BattleUI's controller cursor by the
 * input times speed and clamps the result inside restrictMove. It then projects that point from
 * the UI camera into the world camera and raycasts forward to set the rolled-over hex tile. action
 * fires BattleInteraction.trigger. All child sprites are shown or hidden using the same controller
 * and showOnlyIn rules as the button hints.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NGUIKeyCursor : MonoBehaviour {

	public UIRect restrictMove;
	public List<ControllersManager.UserInterface> showOnlyIn = new List<ControllersManager.UserInterface>();
	public float speed = 14f;

	void Awake()
	{
		display(false);
	}

	void OnEnable() {
		display(canBeDisplayed());
	}

	public virtual void move(Vector3 move)
	{
		// The new position starts from BattleUI's controllerCursor, not from this transform; for
		// example, x 100 with input 0.5 and speed 14 gives 107.
		move = new Vector3(UnitySingletonPersistent<BattleUI>.Instance.controllerCursor.transform.localPosition.x + move.x * speed,UnitySingletonPersistent<BattleUI>.Instance.controllerCursor.transform.localPosition.y + move.y * speed, 0);
		// NGUI corners 0 and 2 are bottom-left and top-right. The clamps keep the cursor 15 units
		// from the left, right and top edges and 120 units from the bottom.
		Vector3 restrictMin = restrictMove.localCorners[0];
		Vector3 restrictMax = restrictMove.localCorners[2];
		if (move.x < restrictMin.x + 15) {
			move.x = restrictMin.x + 15;
		}
		if (move.x > restrictMax.x - 15) {
			move.x = restrictMax.x - 15;
		}
		if (move.y < restrictMin.y + 120) {
			move.y = restrictMin.y + 120;
		}
		if (move.y > restrictMax.y - 15) {
			move.y = restrictMax.y - 15;
		}
		transform.localPosition = move;

		// Going through viewport space puts the world point under the same screen spot. The ray
		// then starts at the world camera's depth and runs along +z for up to 1000 units.
		Vector3 overWorldPos = UICamera.currentCamera.WorldToViewportPoint(transform.position);
		overWorldPos = WorldCamera.GetInstance().camera.ViewportToWorldPoint(overWorldPos);
		overWorldPos.z = WorldCamera.GetInstance().transform.position.z;

		RaycastHit hit;
		if(Physics.Raycast(overWorldPos,new Vector3(0,0,1), out hit, 1000))
		{
			// A hit without a HexaCollider leaves the rolled-over tile unchanged.
			HexaCollider collider  = hit.collider.gameObject.GetComponent<HexaCollider>();
			if (collider != null) {
				Singleton<BattleInteraction>.Instance.changeRollOverTile(collider.tileCoord);
			}
		}
	}

	public virtual void action()
	{
		Singleton<BattleInteraction>.Instance.trigger();
	}

	public void display(bool display)
	{
		if (!ControllersManager.hasController) {
			foreach(UISprite sprite in GetComponentsInChildren<UISprite>()) {
				sprite.enabled = false;
			}
			return;
		}
		foreach(UISprite sprite in GetComponentsInChildren<UISprite>()) {
			sprite.enabled = display;
		}
	}
	
	public void OnBtnEnable(bool enable) {
		if (canBeDisplayed()) {
			display(enable);
		}
	}
	
	public void changeUI(List<ControllersManager.UserInterface> uis)
	{
		display(canBeDisplayed(uis));
	}
	
	public bool canBeDisplayed() {
		return canBeDisplayed(Singleton<ControllersManager>.Instance.currentInterfaces);
	}
	
	public bool canBeDisplayed(List<ControllersManager.UserInterface> uis) {
		if (showOnlyIn.Count > 0) {
			foreach (ControllersManager.UserInterface ui in showOnlyIn) {
				if (uis.Contains(ui)) {
					return true;
				}
			}
			return false;
		} else {
			return true;
		}
	}
}
