/*
 * A skill button variant that builds its description popup from its own prefab on desktop only,
 * and never bumps when its skill is passive.
 */
using UnityEngine;

public class BtnSkillGuardMod : BtnSkill
{
    public override void initPopup()
    {
        if (DeviceUtils.isDesktop())
        {
            GameObject gameObject = Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabSkillGuardModDescription) as GameObject;
            gameObject.transform.parent = base.transform;
            gameObject.transform.localPosition = new Vector3(-5f, 16f, 0f);
            windowDescription = gameObject.GetComponent<UIItemDescription>();
        }
    }

    protected override bool canBump()
    {
        if (skill.isPassive)
        {
            return false;
        }
        return base.canBump();
    }
}
