/*
 * Holds per-run player state: difficulty, floor id, boss defeat flags and eight ShuffleBag integer
 * sources. save and load go through PlayerIOS with BinaryFormatter, using player.txt under
 * GameSave's player path. newMap starts a run by regenerating the bags, resetting Bag and Army and
 * clearing the boss flags.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

public class Player : MonoBehaviour {
	[OptionalField]
	public bool isHeroDLCActivated;
	public int idCurrentFloor;
	public GameConfig.Difficulty currentDifficulty;

	[OptionalField]
	public bool defeatLordWolf;
	[OptionalField]
	public bool defeatShear;
	[OptionalField]
	public bool defeatBarka;
	[OptionalField]
	public bool defeatDarkPaladin;
	[OptionalField]
	public bool defeatLordBarbarian;
	[OptionalField]
	public bool defeatNemesis;
	[OptionalField]
	public bool defeatFinalDuke;

	[OptionalField]
	public ShuffleBag<int> _rngChest;
	[OptionalField]
	public ShuffleBag<int> _rngMiss;
	[OptionalField]
	public ShuffleBag<int> _rngDodge;
	[OptionalField]
	public ShuffleBag<int> _rngCritical;
	[OptionalField]
	public ShuffleBag<int> _rngItemBuilding;
	[OptionalField]
	public ShuffleBag<int> _rngItemBattle;
	[OptionalField]
	public ShuffleBag<int> _rngItemRune;
	[OptionalField]
	public ShuffleBag<int> _rngItemCraft;

	/// <summary>
	/// Each getter fills its bag on first use, such as after loading data without the field.
	/// generateRNG replaces all eight bags, not just the null one, so one missing bag resets the
	/// others too.
	/// </summary>
	public ShuffleBag<int> rngChest
	{
		get
		{
			if(_rngChest == null) { generateRNG(); }
			return _rngChest;
		}
		set
		{
			_rngChest = value;
		}
	}
	public ShuffleBag<int> rngMiss
	{
		get
		{
			if(_rngMiss == null) { generateRNG(); }
			return _rngMiss;
		}
		set
		{
			_rngMiss = value;
		}
	}
	public ShuffleBag<int> rngDodge
	{
		get
		{
			if(_rngDodge == null) { generateRNG(); }
			return _rngDodge;
		}
		set
		{
			_rngDodge = value;
		}
	}
	public ShuffleBag<int> rngCritical
	{
		get
		{
			if(_rngCritical == null) { generateRNG(); }
			return _rngCritical;
		}
		set
		{
			_rngCritical = value;
		}
	}
	public ShuffleBag<int> rngItemBuilding
	{
		get
		{
			if(_rngItemBuilding == null) { generateRNG(); }
			return _rngItemBuilding;
		}
		set
		{
			_rngItemBuilding = value;
		}
	}
	public ShuffleBag<int> rngItemBattle
	{
		get
		{
			if(_rngItemBattle == null) { generateRNG(); }
			return _rngItemBattle;
		}
		set
		{
			_rngItemBattle = value;
		}
	}
	public ShuffleBag<int> rngItemRune
	{
		get
		{
			if(_rngItemRune == null) { generateRNG(); }
			return _rngItemRune;
		}
		set
		{
			_rngItemRune = value;
		}
	}
	public ShuffleBag<int> rngItemCraft
	{
		get
		{
			if(_rngItemCraft == null) { generateRNG(); }
			return _rngItemCraft;
		}
		set
		{
			_rngItemCraft = value;
		}
	}

	/// <summary>
	/// File.Create overwrites any earlier player.txt.
	/// </summary>
	public void save ( ) {
		PlayerIOS data = new PlayerIOS(this);
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create (Singleton<GameSave>.Instance.getPathPlayer () + "/player.txt");
		bf.Serialize (file, data);
		file.Close ();
		Debug.Log ("Save Player");	
	}

	/// <summary>
	/// FileMode.Open throws when player.txt does not exist. PlayerIOS.load then copies the data
	/// back into this component.
	/// </summary>
	public void load ( ) {
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Open (Singleton<GameSave>.Instance.getPathPlayer () + "/player.txt", FileMode.Open);
		PlayerIOS data = (PlayerIOS)bf.Deserialize (file);
		file.Close ();
		data.load(this) ;
		Debug.Log ("Load Player");	
	}

	/// <summary>
	/// Looks the component up by the Player tag on every call instead of caching it.
	/// </summary>
	public static Player GetInstance ( ) {
		return GameObject.FindGameObjectWithTag("Player").GetComponent<Player>() as Player;
	}

	public void reset ( ) {
		Army.GetInstance().reset();
	}

	public void loaded ( ) {
		Bag.GetInstance().loadMap() ;
	}

	/// <summary>
	/// Every new run starts with fresh bags and all seven boss flags false.
	/// </summary>
	public void newMap ( ) {
		generateRNG();
		Bag.GetInstance().newMap() ;
		Army.GetInstance().newMap();

		defeatLordWolf = false;
		defeatShear = false;
		defeatBarka = false;
		defeatDarkPaladin = false;
		defeatLordBarbarian = false;
		defeatNemesis = false;
		defeatFinalDuke = false;
	}

	/// <summary>
	/// Fills the chest, miss, dodge and critical bags with 0 to 99, the building and battle item
	/// bags with 0 to 9, and the rune and craft bags with 0 to 3. Each bag is assigned before its
	/// Add loop, so the getters never find it null here.
	/// </summary>
	public void generateRNG() {
		rngChest = new ShuffleBag<int>();
		for (int i = 0; i < 100; i++) { rngChest.Add(i); }
		rngMiss = new ShuffleBag<int>();
		for (int i = 0; i < 100; i++) { rngMiss.Add(i); }
		rngDodge = new ShuffleBag<int>();
		for (int i = 0; i < 100; i++) { rngDodge.Add(i); }
		rngCritical = new ShuffleBag<int>();
		for (int i = 0; i < 100; i++) { rngCritical.Add(i); }
		rngItemBuilding = new ShuffleBag<int>();
		for (int i = 0; i < 10; i++) { rngItemBuilding.Add(i); }
		rngItemBattle = new ShuffleBag<int>();
		for (int i = 0; i < 10; i++) { rngItemBattle.Add(i); }
		rngItemRune = new ShuffleBag<int>();
		for (int i = 0; i < 4; i++) { rngItemRune.Add(i); }
		rngItemCraft = new ShuffleBag<int>();
		for (int i = 0; i < 4; i++) { rngItemCraft.Add(i); }
	}
}
