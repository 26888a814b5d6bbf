/*
 * Fills the UILabel on the same GameObject with the TextManager text for translateID, optionally
 * uppercased. This happens at Start and again whenever setID changes the key.
 */
using UnityEngine;
using System;

public class UILabelTranslate : MonoBehaviour
{
    public string translateID;
    public bool uppercase;

    public UILabelTranslate()
    {
    }

    protected void Start()
    {

        refresh();
    }

    public void refresh()
    {
        UILabel _label = GetComponent<UILabel>();
        // Without a UILabel, refresh does nothing.
        if (_label != null)
        {
            if (uppercase)
            {
                _label.text = TextManager.GetText(translateID).ToUpper();
            }
            else
            {
                _label.text = TextManager.GetText(translateID);
            }
        }
    }

    public void setID(string id)
    {
        translateID = id;

        // The label is rewritten right away, so no later Start call is needed.
        refresh();
    }
}
