/*
 * Unity component that holds one UILabel, assigned as a public field.
 */
using UnityEngine;

public class UIDialog : MonoBehaviour {
    public UILabel label;
}
