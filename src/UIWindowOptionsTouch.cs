/*
 * Uses the base options window as it is, adding no settings.
 */
using UnityEngine;

public class UIWindowOptionsTouch : UIWindowOptions
{
}
