/*
 * Unit sheet for the hire window: it remembers the position of the shown type, sends its button
 * click to the hire window's clickHire, and labels the button with that type's cost. The button is
 * disabled when gold is below the cost.
 */
using UnityEngine;

public class UIHireUnitSheet : UIUnitSheet
{
    /// <summary>
    /// -1 until refreshTypeMerc sets it; refreshButton indexes costs with it.
    /// </summary>
    public int index = -1;
    public UILabel btnLabel;

    public override bool selectUnit(Unit unit)
    {
        if (base.selectUnit(unit) == false)
            return false;

        // Off Normal difficulty, the sheet shows level 0 and 0 XP against the level-2 XP
        // threshold.
        if (Player.GetInstance().currentDifficulty != GameConfig.Difficulty.Normal)
        {
            var xpForCurrentLevel = WorldConfig.getXPLevel(2);

            txtLvl.text = StringUtils.Format(TextManager.GetText("ui_current_level"), 0);
            txtXP.text = 0 + "/" + xpForCurrentLevel;

            gaugeXP.fillAmount = 0;
        }
        return true;
    }

    public void refreshTypeMerc(BattleConfig.UnitType unitType, int idType, int index_)
    {
        // Stored before the base refresh so clickBtn and refreshButton use this type.
        this.index = index_;
        refreshTypeMerc(unitType, idType);
    }

    public override void refreshTypeMerc(BattleConfig.UnitType unitType, int idType)
    {
        UnitySingletonPersistent<UIGame>.Instance.hireWindow.bumpBtns();
        base.refreshTypeMerc(unitType, idType);
    }

    public override void clickBtn()
    {
        UnitySingletonPersistent<UIGame>.Instance.hireWindow.clickHire(index, currentMercType);
    }

    public override void refreshButton()
    {
        base.refreshButton();
        var cost = UnitySingletonPersistent<UIGame>.Instance.hireWindow.costs[index];

        btnLabel.text = cost.ToString();

        // Only strictly less gold disables the button: a cost of 50 with 40 gold disables it,
        // while 50 gold keeps it enabled.
        if (Bag.GetInventory().gold.quantity < cost)
        {
            button.isEnabled = false;
        }
    }
}
