/*
 * Button carrying an icon sprite and a label, with no added behaviour.
 */
using UnityEngine;

public class UIBadge : Button {
    public UISprite icon;
    public UILabel label;
}
