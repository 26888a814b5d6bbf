/*
 * Holds a team's identity, its relation lists toward other teams, per-group AI settings and its
 * field of view. The relation methods move another team out of its current lists into the target
 * list, and the isX methods check membership. initFOV and updateFOV collect the visible nodes of
 * each living character into fov. showFOV then tints each tile sprite and shows or hides the
 * units, banners and traps on it. The non-instant update spreads the per-unit work across chained
 * 0.05 s HOTween tweens. When the battle doesn't need FOV, every tile counts as visible.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;


public class Team
{

	public Name name;
	
	public enum Name
	{
		Blue,
		Red,
		Green,
		Yellow,
		Pink,
		Purple,
		White,
		Black
	}
	
	//La team peut jouer des unités
	public bool hasControl;
	
	// Relations

	//Les équipes dont on doit déterminer la relation
	public List<Team> unknowns = new List<Team>();
	//Les équipes de bords
	public List<Team> allies = new List<Team>();
	public List<Team> neutrals = new List<Team>();
	public List<Team> enemies = new List<Team>();
	
	/// <summary>
	/// Four AI groups, each with its own behaviour and wait-turn setting, picked through the
	/// switch-based accessors below.
	/// </summary>
	public enum Group{
		A,
		B,
		C,
		D
	}
	
	public enum IABehaviour
	{
		Rush,
		WaitUntilTurnOrInFOV
	}
	
	//Comportement de l'IA
	public IABehaviour iaGroupA;
	public IABehaviour iaGroupB;
	public IABehaviour iaGroupC;
	public IABehaviour iaGroupD;
	/// <summary>
	/// Each group waits 4 turns by default.
	/// </summary>
	public int iaWaitUntilTurnGroupA = 4;
	public int iaWaitUntilTurnGroupB = 4;
	public int iaWaitUntilTurnGroupC = 4;
	public int iaWaitUntilTurnGroupD = 4;
	
	public void setIABehaviourWaitUntilTour(Group group, int value){
		switch (group) 
		{
		case Group.A:
			iaWaitUntilTurnGroupA = value;
			break;
		case Group.B:
			iaWaitUntilTurnGroupB = value;
			break;
		case Group.C:
			iaWaitUntilTurnGroupC = value;
			break;
		case Group.D:
			iaWaitUntilTurnGroupD = value;
			break;
		}
	}
	
	public int getIABehaviourWaitUntilTour(Group group){
		switch (group) 
		{
		case Group.A:
			return iaWaitUntilTurnGroupA;
		case Group.B:
			return iaWaitUntilTurnGroupB;
		case Group.C:
			return iaWaitUntilTurnGroupC;
		case Group.D:
			return iaWaitUntilTurnGroupD;
		// Reached only for values outside A to D, such as a cast int. It falls back to group A.
		default:
			return iaWaitUntilTurnGroupA;
		}
	}
	
	public void setIABehaviour(Group group, IABehaviour value){
		switch (group) 
		{
		case Group.A:
			iaGroupA = value;
			break;
		case Group.B:
			iaGroupB = value;
			break;
		case Group.C:
			iaGroupC = value;
			break;
		case Group.D:
			iaGroupD = value;
			break;
		} 
	}
	
	public IABehaviour getIABehaviour(Group group){
		
		switch (group) 
		{
		case Group.A:
			return iaGroupA;
		case Group.B:
			return iaGroupB;
		case Group.C:
			return iaGroupC;
		case Group.D:
			return iaGroupD;
		// Out-of-range groups fall back to Rush.
		default:
			return IABehaviour.Rush;
		}
	}
	

	/// <summary>
	/// Each list is scanned, and every occurrence of ally is moved into allies. A team found in
	/// none of the lists is not added, and one already in allies stays as it is.
	/// </summary>
	public void allyWith (Team ally, bool update)
	{
		for (int i = 0; i < this.unknowns.Count; ) {
			Team team = this.unknowns [i];
			if (team == ally) {
				this.unknowns.Remove (team);
				this.allies.Add (ally);
			} else {
				// The index advances only when nothing was removed, because Remove shifts later
				// items down. With unknowns [X, ally, ally], both copies move and allies gains two
				// entries.
				i++;
			}
		}
		
		for (int i = 0; i < this.neutrals.Count; ) {
			Team team = this.neutrals [i];
			if (team == ally) {
				this.neutrals.Remove (team);
				this.allies.Add (ally);
			} else {
				i++;
			}
		}
		
		for (int i = 0; i < this.enemies.Count; ) {
			Team team = this.enemies [i];
			if (team == ally) {
				this.enemies.Remove (team);
				this.allies.Add (ally);
			} else {
				i++;
			}
		}
		
		if(!update)
			return;
	}

	/// <summary>
	/// Same move pattern as allyWith, with neutrals as the target.
	/// </summary>
	public void neutralWith (Team neutral, bool update)
	{
		for (int i = 0; i < this.unknowns.Count; ) {
			Team team = this.unknowns [i];
			if (team == neutral) {
				this.unknowns.Remove (team);
				this.neutrals.Add (neutral);
			} else {
				i++;
			}
		}
		
		for (int i = 0; i < this.allies.Count; ) {
			Team team = this.allies [i];
			if (team == neutral) {
				this.allies.Remove (team);
				this.neutrals.Add (neutral);
			} else {
				i++;
			}
		}
		
		for (int i = 0; i < this.enemies.Count; ) {
			Team team = this.enemies [i];
			if (team == neutral) {
				this.enemies.Remove (team);
				this.neutrals.Add (neutral);
			} else {
				i++;
			}
		}
		
		if(!update)
			return;
	}

	/// <summary>
	/// Same move pattern as allyWith, with enemies as the target.
	/// </summary>
	public void enemyWith (Team enemy, bool update)
	{
		for (int i = 0; i < this.unknowns.Count; ) {
			Team team = this.unknowns [i];
			if (team == enemy) {
				this.unknowns.Remove (team);
				this.enemies.Add (enemy);
			} else {
				i++;
			}
		}
		
		for (int i = 0; i < this.allies.Count; ) {
			Team team = this.allies [i];
			if (team == enemy) {
				this.allies.Remove (team);
				this.enemies.Add (enemy);
			} else {
				i++;
			}
		}
		
		for (int i = 0; i < this.neutrals.Count; ) {
			Team team = this.neutrals [i];
			if (team == enemy) {
				this.neutrals.Remove (team);
				this.enemies.Add (enemy);
			} else {
				i++;
			}
		}
		
		if(!update)
			return;
	}
	
	public bool isAlly (Team ally)
	{
		// A team is always its own ally. isNeutral and isEnemy return false for itself.
		if (this == ally) {
			return true;
		}
		foreach (Team team in this.allies) {
			if (team == ally) {
				return true;
			}
		}
		return false;
	}
	
	public bool isNeutral (Team neutral)
	{
		if (this == neutral) {
			return false;
		}
		foreach (Team team in this.neutrals) {
			if (team == neutral) {
				return true;
			}
		}
		return false;
	}
	
	public bool isEnemy (Team enemy)
	{
		if (this == enemy) {
			return false;
		}
		foreach (Team team in this.enemies) {
			if (team == enemy) {
				return true;
			}
		}
		return false;
	}
	
	
	public enum Type
	{
		Ally,
		Neutral,
		Enemy,
		NeutralAndEnemy
	}
	
	
	/// <summary>
	/// Units still waiting for their FOV computation during a staggered update. calculFOV takes
	/// them from the front.
	/// </summary>
	public List<HexaBattleUnit> unitFOVQueue = new List<HexaBattleUnit>();
	/// <summary>
	/// Union of the visible nodes of all living characters. Overlapping views add duplicates, and
	/// isInFOV scans the list linearly.
	/// </summary>
	public List<HexaFOVNode> fov = new List<HexaFOVNode>();
	
	/// <summary>
	/// Keeps the show argument across the staggered steps so calculFOV knows whether to redraw at
	/// the end.
	/// </summary>
	public bool needShowFOV = false;
	
	public void initFOV()
	{
		// With FOV off, every tile sprite is made fully white and in view. Units, banners and
		// traps are left alone.
		if(!Singleton<Battle>.Instance.needFOV())
		{
			for (int x = 0; x < Singleton<BattleData>.Instance.mapWalkable.GetLength(0); x++)
			{
				for (int y = 0; y < Singleton<BattleData>.Instance.mapWalkable.GetLength(1); y++)
				{
					
					Vector3 tile = new Vector3(x, y, 0);
					HexaSprite sprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tile);
					
					if(sprite != null)
					{	
						sprite.color = new Color(1, 1, 1, 1);
						sprite.isOutOfView = false;
						sprite.display(false);
					}
				}
			}
			return;
		}

		fov.Clear ();
		// Computed synchronously, and the result is always drawn.
		List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(this);
		if(characters != null)
		foreach (HexaBattleUnit unit in characters) {
			unit.skillFOV.updateFov();
			fov.AddRange(unit.skillFOV.fov.visibles);
		}
		showFOV();


	}
	
	/// <summary>
	/// Staggered path. Results arrive over several frames.
	/// </summary>
	public void updateFOV(bool show = true)
	{
		updateFOV (false, show);
	}

	/// <summary>
	/// Tweened only to get a timed completion callback. It goes from its own value to the same
	/// value, so nothing visible changes.
	/// </summary>
	public float tweenVar = 1f;
	
	public void updateFOV (bool instant, bool show)
	{
		if(!Singleton<Battle>.Instance.needFOV())
		return;

		// fov is emptied first, so until a staggered update finishes isInFOV only sees the part
		// computed so far. With no living characters it stays empty and nothing is redrawn.
		fov.Clear ();

		if (!instant) {
			unitFOVQueue.Clear();
			List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(this);
			if(characters == null)
				return;
			foreach (HexaBattleUnit unit in characters) {
				unitFOVQueue.Add(unit);
			}
			
			needShowFOV = show;
		
			//Call calculFOV();
			Holoville.HOTween.TweenParms tweenParms = new Holoville.HOTween.TweenParms();
			tweenParms.Prop("tweenVar",tweenVar);
			tweenParms.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(calculFOV));
			// Example: three living characters give three 0.05 s steps, each adding one unit's
			// FOV. A fourth call then finds the queue empty and draws.
			Holoville.HOTween.HOTween.To(this, 0.05f , tweenParms);
		} else{
			List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(this);
			if(characters == null)
				return;
			foreach (HexaBattleUnit unit in characters) {
				unit.skillFOV.updateFov();
				fov.AddRange(unit.skillFOV.getFOV());
			}
			
			if(show)
				showFOV();
		}
	}

	public void calculFOV()
	{
		// An empty queue ends the chain without scheduling another tween.
		if(unitFOVQueue.Count == 0)
		{
			if(needShowFOV)
			showFOV();
			return;
		}

		HexaBattleUnit unit = unitFOVQueue[0];
		unitFOVQueue.RemoveAt(0);
		
		unit.skillFOV.updateFov();
		fov.AddRange(unit.skillFOV.getFOV());
		
		//Call calculFOV();
		Holoville.HOTween.TweenParms tweenParms = new Holoville.HOTween.TweenParms();
		tweenParms.Prop("tweenVar",tweenVar);
		tweenParms.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(calculFOV));
		Holoville.HOTween.HOTween.To(this, 0.05f , tweenParms);
	}
	
	public void showFOV()
	{
	
		// Covers every cell of mapWalkable's two dimensions. Cells without a sprite are skipped.
		for (int x = 0; x < Singleton<BattleData>.Instance.mapWalkable.GetLength(0); x++)
		{
			for (int y = 0; y < Singleton<BattleData>.Instance.mapWalkable.GetLength(1); y++)
			{
				
				Vector3 tile = new Vector3(x, y, 0);
				HexaSprite sprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tile);
				
				if(sprite != null)
				{	
				
					bool display = false;
					if(isInFOV(tile))
					{
						sprite.color = new Color(1, 1, 1, 1);
						sprite.isOutOfView = false;
						sprite.display(false);
						display = true;
					}
					else
					{
						// Out-of-view tiles are dimmed to half grey. display(false) is only called
						// for visible tiles.
						sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
						sprite.isOutOfView = true;
						display = false;
					}
					
					
					// A tile's contents follow its visibility.
					List<HexaBattleUnit> units = UnitsManager.getCharacterAtTile(tile);
					if(units != null)
					foreach (HexaBattleUnit unit in units) {
						if(unit != null)
						{
							if(display){
								unit.show();
							}else{
								unit.hide();
							}
						}
					}
					
					List<HexaBanner> banners = Singleton<FightManager>.Instance.getBannersAtTile(tile);
					if(banners != null)
					foreach (HexaBanner banner in banners) {
						if(banner != null)
						{
							if(display){
								banner.show();
							}else{
								banner.hide();
							}
						}
					}
					
					List<HexaTrap> traps = Singleton<FightManager>.Instance.getTrapsAtTile(tile);
					if(traps != null)
					foreach (HexaTrap trap in traps) {
						if(trap != null)
						{
							if(display){
								trap.show();
							}else{
								trap.hide();
							}
						}
					}
				}
			}
		}
	}
	
	public bool isInFOV(Vector3 tile)
	{
	
		if(!Singleton<Battle>.Instance.needFOV())
		return true;

		// Unity's Vector3 == is approximate, so positions match within a tiny tolerance.
		foreach (HexaFOVNode node in fov) {
			if(node.position == tile)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reads what was last drawn rather than fov. A tile counts as shown only if its sprite is
	/// white, as showFOV and initFOV set for in-view tiles. A tile without a sprite returns false.
	/// </summary>
	public bool isTileInFOVShown(Vector3 tile)
	{
	
		if(!Singleton<Battle>.Instance.needFOV())
		return true;

		HexaSprite sprite = Singleton<BattleLibrary>.Instance.getHexaSprite(tile);
		if(sprite != null && sprite.color == new Color(1, 1, 1, 1))
			return true;
		return false;
	}
	
	
	

}
