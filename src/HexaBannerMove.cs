/*
 * Banner whose aura buff sets rangeMove to SkillStandardBearerMove.move for allies in range.
 */
using UnityEngine;

public class HexaBannerMove : HexaBanner 
{
    public override BuffBanner getBuff(HexaBattleUnit unit)
    {
        BuffBannerMove buff = BuffBannerMove.create(unit, this);
        buff.rangeMove = SkillStandardBearerMove.move;
        return buff;
    }
}
