/*
 * Sets the text of a tk2d text mesh and commits it so the change is drawn.
 */
using UnityEngine;

public class HexaFXText : MonoBehaviour
{
    public tk2dTextMesh txt;

    public void changeText(string text)
    {
            txt.text = text;
            txt.Commit();
    }
}
