/*
 * A Button whose click runs the base Button click handling.
 */
using UnityEngine;

public class UIHireBtnPrev : Button
{
    public override void OnClicked()
    {
        base.OnClicked();
        if (!isEnabled)
            return;

    }
}
