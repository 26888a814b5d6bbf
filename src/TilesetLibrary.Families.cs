/*
 * Groups tileset values into families, filled by the static constructor before the class is first
 * used. CleanDescriptive later drops most of these lists unless library debugging is on, so code
 * reading them after that call gets null.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TilesetLibrary : MonoBehaviour
{
	public static List<TILESET> rivers;
	public static List<TILESET> lands;
	public static List<TILESET> towns;
	public static List<TILESET> snows;
	public static List<TILESET> ruins;
	public static List<TILESET> necropolis;
	
	/// <summary>
	/// Runs once, before any static member is first touched, so the lists exist before
	/// CleanDescriptive can clear them.
	/// </summary>
	static TilesetLibrary()
	{
			rivers = new List<TILESET>();
			rivers.Add(TILESET.RIVER);
			rivers.Add(TILESET.RIVER_END);
			rivers.Add(TILESET.RIVER_TURN1);
			rivers.Add(TILESET.RIVER_TURN2);
			rivers.Add(TILESET.RIVER_WATERFALL);
		
			lands = new List<TILESET>();
			lands.Add(TILESET.LAND);
			lands.Add(TILESET.LAND_CROSSROAD);
			lands.Add(TILESET.LAND_GRASS);
		
			towns = new List<TILESET>();
			towns.Add(TILESET.TOWN);
			towns.Add(TILESET.TOWN_CROSSROAD);
			towns.Add(TILESET.TOWN_FIRE);
		
			snows = new List<TILESET>();
			snows.Add(TILESET.SNOW);
			
			ruins = new List<TILESET>();
			ruins.Add(TILESET.RUIN);
			
			necropolis = new List<TILESET>();
			necropolis.Add(TILESET.NECROPOLIS);
		}
	
	/// <summary>
	/// Without DEBUG_LIBRARIES, rivers, lands, towns, snows and ruins become null; necropolis keeps
	/// its list.
	/// </summary>
	public static void CleanDescriptive()
	{
		if(!GameConfig.DEBUG_LIBRARIES)
    	{
			rivers = null;
			lands = null;
			towns = null;
			snows = null;
			ruins = null;
		}
	}

}
