using UnityEngine;

/// <summary>
/// One skill line of a unit sheet: icon, name, level and description of a unit's skill. With no
/// skill (a unit without passive skill) the line is hidden.
/// </summary>
public class UITeamSkill : MonoBehaviour {

	public UISprite icon;
	public UILabel txtName;
	public UILabel txtLevel;
	public UILabel txtDescription;
	//var
	[System.NonSerialized]
	public Unit unit;
	[System.NonSerialized]
	public Skill skill;

	public void refresh()
	{
		if(skill == null)
		{
			gameObject.SetActive(false);
			return;
		}

		if(icon != null)
		{
			icon.spriteName = skill.getIcon();
			icon.MakePixelPerfect();
		}
		if(txtName != null)
			txtName.text = skill.getName();
		// Skills go from level 1 to 3; below 3 they can still be upgraded.
		if(txtLevel != null)
			txtLevel.text = StringUtils.Format(TextManager.GetText("ui_blacksmith_level"), skill.skillLevel);
		if(txtDescription != null)
			txtDescription.text = skill.getDescription(skill.skillLevel);
	}
}
