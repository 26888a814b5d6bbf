/*
 * Banner whose aura buff gives allies in range strength equal to SkillStandardBearerDamage.damage.
 */
using UnityEngine;

public class HexaBannerDamage : HexaBanner 
{
     public override BuffBanner getBuff(HexaBattleUnit unit)
     {
          BuffBannerStrength buff = BuffBannerStrength.create(unit, this);
          buff.strength = SkillStandardBearerDamage.damage;
          return buff;
     }
}
