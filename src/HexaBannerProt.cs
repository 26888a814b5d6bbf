/*
 * Banner holding a count of damage it can absorb. blockDamage shows the amount, then lowers the
 * count and passes the remaining value to each buffed ally.
 */
using UnityEngine;

public class HexaBannerProt : HexaBanner 
{
    public tk2dTextMesh lblProt;
    public int nbBlock = 0;

    public IsoUIUnitDamage dialog;



    /// <summary>
    /// Updates the count and its label; at zero or below, FightManager is asked to delete the
    /// banner.
    /// </summary>
    public void changeValue(int nb)
    {
        nbBlock = nb;
        lblProt.text = nb.ToString();
        lblProt.Commit();
        if (nb <= 0)
            FightManager.Instance.deleteBanner(this);

    }

    public override BuffBanner getBuff(HexaBattleUnit unit)
    {
        BuffBannerProt buff = BuffBannerProt.create(unit, this);
        buff.reduiceDamageBearer = SkillStandardBearerProt.block;
        return buff;
    }

	public override void blockDamage (int nb)
	{
		dialog.displayInfoDamage(string.Empty, nb.ToString(),IsoUIUnitDamage.TYPE.LIFE, () => {
			// Runs after the damage display ends. Example: nbBlock 5 and nb 2 give 3, and each
			// ally's buff gets reduiceDamageBearer 3.
			changeValue(nbBlock - nb);
			foreach (HexaBattleUnit unit in unitsBuff) {
				BuffBanner buff = BuffManager.Instance.getBuffBanner(unit, this);
				if(buff != null)
					buff.reduiceDamageBearer = nbBlock;
			}
		});
	}


}
