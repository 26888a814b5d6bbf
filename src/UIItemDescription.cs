/*
 * Popup showing an item's or a skill's name and description, grown from zero scale by show and
 * shrunk by hide. Either refresh overload first calls reset, which activates the popup at zero
 * scale. A refreshed popup therefore stays invisible until show runs.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class UIItemDescription : MonoBehaviour
{
	public UILabel txtName;
	public UISprite container1;
	public UILabel txtDescription;
	
	public virtual void reset()
	{
		gameObject.SetActive(true);
		transform.localScale = Vector3.zero;
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void refresh(Item item)
	{
		reset();
		txtName.text = ItemLibrary.getItemSetup(item.id).name;
		txtDescription.text = ItemLibrary.getItemSetup(item.id).getDescription();
        string effects = string.Empty;
        int i=0;
        // Joins the non-empty effect descriptions with newlines, e.g. "A" and "B" give "A\nB",
        // then appends them under the base description, or uses them alone when the base
        // description is empty.
        foreach(ItemEffectValue iev in item.effects)
		{
            i++;
            string s = iev.getDescription();
            if (s.Length == 0 || s == string.Empty) continue;
            else if (i == item.effects.Count) effects += s;
            else effects = effects + s + "\n";
		}
        if (effects != string.Empty)
        {
            if (txtDescription.text == string.Empty) txtDescription.text = effects;
            else txtDescription.text = txtDescription.text + "\n" + effects;
        }
		// Empty hook run after the text is set; being virtual, it lets subclasses add their own
		// fields.
		refresh();
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void refresh(Skill skill)
	{
		reset();
		txtName.text = skill.getName();
		txtDescription.text = skill.getDescription();
		refresh();
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void refresh()
	{
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public void show()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		// EaseOutBack overshoots slightly past full size before settling.
		HOTween.To(transform,0.2f, parms);
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public void hide()
	{
		// Stops a show tween that is still playing, so it cannot fight the shrink.
		HOTween.Kill(transform);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",Vector3.zero);
		parms.Ease(EaseType.EaseOutCirc);
		HOTween.To(transform,0.1f, parms);
	}
}
