/*
 * Button subclass that adds nothing beyond the base Awake setup.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ButtonClose : Button {
    public override void Awake()
    {
        base.Awake();
    }
}
