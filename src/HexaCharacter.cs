/*
 * Moves a tile-based sprite across the hex map with position tweens, in two modes that share
 * isMoving, tileCoord, direction and the footstep sound. In single steps, move(dir) tweens to a
 * neighbour and endMove then asks canMove and either stops or picks the next road tile, so a walk
 * chains itself along a road. In path mode, moveQueue is consumed from its last element, one tween
 * per node, until callbackEndMovePath runs; canMove is not consulted there.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class HexaCharacter : HexaNode {	

	public bool isMoving=false;
	//	 destination du character
	public List<HexaTileRoadAreaNode> moveQueue =new List<HexaTileRoadAreaNode>();
	public System.Action callbackEndMovePath;
	public HexaTile previousTile;
	protected bool shouldStop=false;
	public float moveSpeed=0.45f;
	public HexaTool.neighboorPos direction;

	public HexaWorldShadow.Style shadowStyle;
	public HexaWorldShadow shadow;
	// decalage en y du sprite par rapport au sol
	public float shadowShiftY=0;

	public string currentAnimation;

	protected Vector3 shiftPosLocal;
	private bool zSortAtEnd=true;

	public	virtual void Update () {

		
		if (shadowStyle != HexaWorldShadow.Style.None) {
			shadow.updateShadow();
		}
	}

	public override void Start () {
		base.Start();
		// Every viewport position computed later adds this offset, so a teleport or step made
		// before Start gets no offset.
		shiftPosLocal=transform.localPosition;
	}
	
	public virtual void reset() {
		UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone (WorldConfig.getFootstep(), WorldCamera.GetInstance().gameObject);
	}

		/***********************************************/
		// transforme la position de l'ombre et la creer si nessesaire
		public override void initSprite() {
		base.initSprite();
		initShadow();
	}

	private void initShadow() {

		// The null check makes repeated initSprite calls reuse the one shadow.
		if (shadowStyle != HexaWorldShadow.Style.None && shadow==null) {
			GameObject go  = Instantiate(TileLibrary.GetInstance().prefabShadow)as GameObject;
			shadow = go.GetComponent<HexaWorldShadow>();

			go.transform.parent=gameObject.transform;
			go.transform.localPosition= new Vector3(0,0,go.transform.localPosition.z);
			shadow.teleport(tileCoord);
			shadow.linkedSprite=this;
			shadow.setStyle(shadowStyle);
		}
	}
	/***********************************************/

	public virtual void interact() {
		
	}

	public override void teleport(Vector3 dest) {
		Vector3 newPosition = HexaTransform.tileToViewPort(dest);
		newPosition+=shiftPosLocal;
		transform.position = newPosition;
		tileCoord=dest;
		updateZSorting();
	}

	/// <summary>
	/// A call is refused while a walk is running, so two walks never share the tween.
	/// </summary>
	public virtual bool movePath (List<HexaTileRoadAreaNode> path){
		if (isMoving) {
			return false;
		}
		// The path is stored by reference and consumed from its end, so its last element is the
		// first tile walked; a null or empty list returns false with isMoving untouched.
		moveQueue=path;
		if (moveQueue != null && moveQueue.Count > 0) {
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone (WorldConfig.getFootstep(), WorldCamera.GetInstance().gameObject);
			isMoving=true;
			moveStepPath();
			return true;
		}
		return false;
	}

	public virtual bool startMove(HexaTool.neighboorPos dir) {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone (WorldConfig.getFootstep(), WorldCamera.GetInstance().gameObject);
		return move(dir);
	}

	public virtual bool move(HexaTool.neighboorPos dir) {
		

		/** animation **/
		if (dir != direction || currentAnimation != HexaConfig.animationRun) {
			direction=dir;
			playAnimation(HexaConfig.animationRun,dir );
		}

		HexaTile currentTile= TileStore.GetInstance().getHexaTileByCoords (tileCoord);
		if (currentTile == null) {
			endMove();
			return false;
		}
		HexaTile dest=HexaTool.getNeighboorHexaTile(direction, currentTile);
		// previousTile lets endMove avoid turning back onto the tile just left.
		previousTile=currentTile;
		move(dest.position,moveSpeed);
		
		return true;
	}

	public virtual bool move(Vector3 dest,float duration){
		isMoving=true;
		moveStep(dest,duration);
		// The tween runs asynchronously, so this normally returns true; isMoving drops only in
		// endMove or at the end of a path.
		return isMoving;
	}

	protected virtual void moveStepPath () {
		Vector3 dest =moveQueue[moveQueue.Count-1].position;
		// The node's stored neighbour position is inverted to get the direction the sprite faces
		// on this step.
		direction=HexaTool.getInvertDirection(moveQueue[moveQueue.Count-1].neighboorPos);
		playAnimation(HexaConfig.animationRun,direction);
		moveStep(dest,moveSpeed,true);
	}

	protected virtual void moveStep(Vector3 dest,float duration) {
		moveStep(dest,duration,false);
	}

	protected virtual void moveStep(Vector3 dest,float duration, bool path) {
		

		// Example: stepping from y 3 to y 4 defers the depth update to the tween's end; stepping
		// to y 3 or lower applies it now, before the sprite moves.
		if(dest.y>tileCoord.y){
			zSortAtEnd=true;
		}else{
			zSortAtEnd=false;
		}

		tileCoord=dest;

		if (!zSortAtEnd) {
			updateZSorting();
		}

		Vector3 toGo = HexaTransform.tileToViewPort(tileCoord);
		// Read after any immediate sort, so the tween keeps the new depth instead of restoring the
		// old one.
		toGo.z=transform.position.z;

		toGo+=shiftPosLocal;

		TweenParms parms = new TweenParms();	
		parms.Prop("position",toGo );
		parms.Ease(EaseType.Linear);
		parms.OnUpdate(snapPosition);
		if (path) {
			parms.OnComplete (endMoveStepPath);
		} else {
			parms.OnComplete (endMoveStep);
		}
		
		HOTween.To(transform, duration, parms);
	
	}
	
	protected virtual void snapPosition() {
	}

	protected virtual void endMoveStep() {
		if (zSortAtEnd) {
			updateZSorting();
		}
		endMove();
	}

	protected virtual void endMoveStepPath() {
		if (zSortAtEnd) {
			updateZSorting();
		}
		// Removes the node just reached; the next step again uses the new last element.
		moveQueue.RemoveAt(moveQueue.Count-1);

		if (moveQueue.Count == 0) {
			isMoving=false;
			UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone (WorldConfig.getFootstep(),
			                                                                WorldCamera.GetInstance().gameObject);
			playAnimation(HexaConfig.animationStand,direction);
			if (callbackEndMovePath != null) {
				callbackEndMovePath();
			}
		} else {
			moveStepPath();
		}
	}

	protected virtual void endMove() {
		isMoving=false;
	
		if (!canMove()) {
			UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone (WorldConfig.getFootstep(), WorldCamera.GetInstance().gameObject);
			playAnimation(HexaConfig.animationStand,direction);
			// Clears any pending stop request so it cannot stop the next walk.
			shouldStop=false;
			return;
		}

		/***************************************************************************/
		HexaTile currentTile= TileStore.GetInstance().getHexaTileByCoords (tileCoord);
		HexaTool.neighboorPos nextDir=HexaTool.neighboorPos.Right;

		// The last road neighbour that isn't previousTile wins. Example: with neighbours Left and
		// Right, arriving from the Left tile, the walk continues Right; with no candidate the
		// default Right is used.
		foreach(HexaTool.neighboorPos dir in currentTile.roadNeighboors ){
			
			HexaTile tmp=HexaTool.getNeighboorHexaTile(dir,currentTile);

			if (tmp != previousTile) {
				nextDir=dir;
			}

		}
		move(nextDir);
		/***************************************************************************/
	}




	protected virtual bool canMove() {
		// The base class never stops on its own: a walk continues along roads until a subclass
		// refuses.
		return true;
	}

	public void changeDirection(HexaTool.neighboorPos dir) {
		direction=dir;
		playAnimation(HexaConfig.animationStand, direction);

	}
	public void playAnimation(string animation,HexaTool.neighboorPos dir) {

		if (GetComponent<tk2dSpriteAnimator>() == null) {
			return;
		}

		currentAnimation = animation;
			
		if (dir == HexaTool.neighboorPos.TopRight || dir ==HexaTool.neighboorPos.TopLeft) {
			GetComponent<tk2dSpriteAnimator>().Play(animation + "_back" );
		} else if (dir == HexaTool.neighboorPos.Right || dir == HexaTool.neighboorPos.Left) {
			GetComponent<tk2dSpriteAnimator>().Play(animation + "_profil" );
		} else if (dir == HexaTool.neighboorPos.BottomRight ||dir ==HexaTool.neighboorPos.BottomLeft) {
			GetComponent<tk2dSpriteAnimator>().Play(animation + "_face" );
		}

		// TopRight, Left and BottomLeft keep scale 1 and the other three mirror on x. Example:
		// TopLeft plays the _back clip mirrored.
		if (dir == HexaTool.neighboorPos.TopRight || dir ==HexaTool.neighboorPos.Left
			|| dir ==HexaTool.neighboorPos.BottomLeft) {
			transform.localScale = Vector3.one;
		} else {			
			transform.localScale = new Vector3 (-1f, 1, 1f);	

		}

	}

	public void show() {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		TweenParms parms = new TweenParms();	
		parms.Prop("color",  new Color(1f,1f,1f,1f));
		parms.Ease(EaseType.Linear);
		HOTween.To(sprite, 0.3f, parms);
		
		if (shadow != null) {
			shadow.show();
		}
	}
	
	public void hide() {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.color	= new Color(1f,1f,1f,0f);	

		if (shadow != null) {
			shadow.hide();
		}
	}

		public override void updateZSorting () {
		
		if (!overrideZSorting) {
			tileZCoord.x=tileSize.x;
			tileZCoord.y=tileSize.y;
		}
		// Example: tileCoord (5,3) with tileZCoord (2,2) sorts as (6,4), while a 1x1 node sorts at
		// its own tile. Only the z of the result is applied, offset by zPos.
		Vector3 pos=new Vector3(tileCoord.x+tileZCoord.x-1, tileCoord.y+tileZCoord.y-1, 0f);

		Vector3 toGo = HexaTransform.tileToViewPort(pos);
		toGo+=shiftPosLocal;
		transform.position =new Vector3(transform.position.x,transform.position.y, zPos+toGo.z);
	}

}
