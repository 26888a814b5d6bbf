/*
 * Collects up to four button types and callbacks for the tile option menu at one tile position,
 * filled in the order addBtn is called.
 */
using System;
using UnityEngine;

public class HexaTileOptionConfig
{
    public Vector3 position;

    public HexaTileOptionBtn.TYPE typeBtn1;
    public System.Action callbackBtn1;
    public HexaTileOptionBtn.TYPE typeBtn2;
    public System.Action callbackBtn2;
    public HexaTileOptionBtn.TYPE typeBtn3;
    public System.Action callbackBtn3;
    public HexaTileOptionBtn.TYPE typeBtn4;
    public System.Action callbackBtn4;
    public int nbBtns = 0;
    /// <summary>
    /// Next slot to fill, counting from 1.
    /// </summary>
    private int currentIndex = 1;

    public HexaTileOptionConfig(Vector3 tile)
    {
        this.position = tile;
    }

    /// <summary>
    /// Calls beyond the fourth store nothing yet still raise nbBtns; e.g. five calls leave nbBtns
    /// at 5 with four slots set.
    /// </summary>
    public void addBtn(HexaTileOptionBtn.TYPE type, Action callback)
    {
        if(currentIndex == 1)
        {
            typeBtn1 = type;
            callbackBtn1 = callback;
        }
        else if (currentIndex == 2)
        {
            typeBtn2 = type;
            callbackBtn2 = callback;
        }
        else if(currentIndex == 3)
        {
            typeBtn3 = type;
            callbackBtn3 = callback;
        }
        else if (currentIndex == 4)
        {
            typeBtn4 = type;
            callbackBtn4 = callback;
        }
        ++currentIndex;
        ++nbBtns;
    }
}
