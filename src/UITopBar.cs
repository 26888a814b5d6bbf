/*
 * Forwards world map states to the top bar's children. The exhaust gauge is shown on InitGame and
 * hidden on EndMap, and the king dialog and battle tutorial get every state. The gauge and save
 * button get every state except EndMap and NewQuest.
 */
using UnityEngine;

public class UITopBar : MonoBehaviour
{
    public BtnSaveAndQuit btnSaveAndQuit;
    public UIGaugeExhaust gaugeExhaust;
    public UIDialogKing dialogKing;
    public UITutoBattle battleTuto;

    #region worldmapState
    public void setState(WorldMapState.State state)
    {
        switch (state)
        {
            case WorldMapState.State.InitGame:
                gaugeExhaust.gameObject.SetActive(true);
                break;

            case WorldMapState.State.EndMap:
                gaugeExhaust.gameObject.SetActive(false);
                break;
        }

		dialogKing.setState(state);
        battleTuto.setState(state);

        if (state == WorldMapState.State.EndMap || state == WorldMapState.State.NewQuest)
            return;

        gaugeExhaust.setState(state);
        btnSaveAndQuit.setState(state);
    }
    #endregion
}
