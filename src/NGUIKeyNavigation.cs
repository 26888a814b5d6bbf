using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keyboard and gamepad navigation between widgets. Each enabled navigation is registered under
/// the UIs it belongs to; an arrow key (OnKey, sent by NGUI and by NGUIControllerCamera) moves the
/// selection to the linked widget in that direction, or else to the nearest registered one.
/// </summary>
public class NGUIKeyNavigation : MonoBehaviour
{
	/// <summary>
	/// Enabled navigations per UI. ControllersManager.canSelect only lets a widget be selected if it
	/// is listed here for one of the open UIs.
	/// </summary>
	public static Dictionary<ControllersManager.UserInterface, BetterList<NGUIKeyNavigation>> list = new Dictionary<ControllersManager.UserInterface, BetterList<NGUIKeyNavigation>>();

	public ControllersManager.UserInterface activeUI;
	public List<ControllersManager.UserInterface> otherActiveUI = new List<ControllersManager.UserInterface>();
	// NGUIControllerCamera only sends OnClick for Action1 when this is true.
	public bool clickActive = true;
	// Explicit links; an unset, hidden or unselectable link falls back to the nearest widget.
	public GameObject onUp;
	public GameObject onDown;
	public GameObject onLeft;
	public GameObject onRight;

	void OnEnable()
	{
		register(activeUI);
		if (otherActiveUI != null) {
			foreach (ControllersManager.UserInterface ui in otherActiveUI) {
				register(ui);
			}
		}
	}

	void OnDisable()
	{
		// Removed from every list, so a change of otherActiveUI while enabled leaves nothing behind.
		foreach (BetterList<NGUIKeyNavigation> l in list.Values) {
			l.Remove(this);
		}
	}

	private void register(ControllersManager.UserInterface ui)
	{
		if (!list.ContainsKey(ui)) {
			list[ui] = new BetterList<NGUIKeyNavigation>();
		}
		if (!list[ui].Contains(this)) {
			list[ui].Add(this);
		}
	}

	void OnKey(KeyCode key)
	{
		if (!enabled || !gameObject.activeInHierarchy) {
			return;
		}
		if (!Singleton<ControllersManager>.Instance.inUI(activeUI, otherActiveUI)) {
			return;
		}

		GameObject target = null;
		Vector3 direction = Vector3.zero;
		switch (key) {
		case KeyCode.UpArrow:
			target = onUp;
			direction = Vector3.up;
			break;
		case KeyCode.DownArrow:
			target = onDown;
			direction = Vector3.down;
			break;
		case KeyCode.LeftArrow:
			target = onLeft;
			direction = Vector3.left;
			break;
		case KeyCode.RightArrow:
			target = onRight;
			direction = Vector3.right;
			break;
		default:
			return;
		}

		if (!canSelect(target)) {
			target = getNearest(direction);
		}
		if (target == null) {
			return;
		}
		UICamera.selectedObject = target;
	}

	private bool canSelect(GameObject go)
	{
		return go != null && go.activeInHierarchy && ControllersManager.canSelect(go);
	}

	/// <summary>
	/// The registered widget of an open UI that lies in this direction, the distance off the
	/// direction counting twice as much as the distance along it.
	/// </summary>
	private GameObject getNearest(Vector3 direction)
	{
		GameObject best = null;
		float bestScore = float.MaxValue;
		Vector3 origin = transform.position;
		foreach (ControllersManager.UserInterface ui in Singleton<ControllersManager>.Instance.currentInterfaces) {
			if (!list.ContainsKey(ui)) {
				continue;
			}
			foreach (NGUIKeyNavigation nav in list[ui]) {
				if (nav == null || nav == this || !nav.gameObject.activeInHierarchy) {
					continue;
				}
				Vector3 delta = nav.transform.position - origin;
				delta.z = 0;
				float along = Vector3.Dot(delta, direction);
				if (along <= 0) {
					continue;
				}
				float across = (delta - direction * along).magnitude;
				float score = along + across * 2;
				if (score < bestScore) {
					bestScore = score;
					best = nav.gameObject;
				}
			}
		}
		return best;
	}
}
