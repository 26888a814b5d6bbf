using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

/*
 * Handle all sprites displayed on the map.
 * Each tile has one HexaSprite and each sprites attached was concatened with their tile ID for easy coding
 */
public class HexaSprite : MonoBehaviour {

	[System.NonSerialized]
	public HexaSpriteContainer containerGround;	// Container of roots sprites
	[System.NonSerialized]
	public HexaSpriteContainer containerDeco;	// Container of deco sprites
	[System.NonSerialized]
	public GameObject containerUI;				// Container of UI sprites
	[System.NonSerialized]
	public GameObject containerScroll;			// Container scroll if it's a battle
	[System.NonSerialized]
	public HexaSpriteContainerFX containerFX;	// Container of fx
	[System.NonSerialized]
	public GameObject socle;					// Sprite of hexa if the players are running above the texture
	[System.NonSerialized]
	private GameObject scrollSocle;				// Socle under the scroll in battle
	[System.NonSerialized]
	public GameObject bag;
	public HexaTile tile;						// Logical infos of the sprite
	public bool walkable;						// Is walkable ?
	public bool isBatch;						// Is batched
	public bool needBatch = true;				// Need to be batched ?
	private bool isRollover;					// Over the sprite
	public bool isScroll;						// Displaying the scroll ?
	public bool isOutOfView;					// Outside the view hero ?
	public bool hasSocle;						// Has an socle ?
	public TileStore.BattleTileType battleTileType;// Battle Tile Type
	public bool isDeco;							// It's deco ?
	public Vector3 size = Vector3.one;			// Size of the sprite
	public bool isInBattle;						// In battle mode ?
	public int nbMaxInBattle = -1;				// Number max to handle in battles
	public bool hasGroundIcon;					// Has an icon to display on ground ?

	/* Accessors */
	public string tileID {
		// The tile ID is the GameObject name, so renaming the object changes the ID used to look
		// the tile up.
		get { return name; }
	}

	/* Colors */
	private Color _color = new Color(1,1,1,1);
	/// <summary>
	/// Setting the color while a scroll is shown only tints the scroll; ground, deco and UI keep
	/// their old color until the next set with isScroll false.
	/// </summary>
	public Color color {
		get {
			return _color;
		}
		set {
			_color = value;
			if (!isScroll) {
				containerGround.color = _color;
				containerDeco.color = _color;
				
				/* Color UI objects */
				foreach (Transform x in containerUI.transform) {
					tk2dSprite iSprite = x.GetComponent<tk2dSprite>();
					if (iSprite != null) {
						iSprite.color = _color;
					}
				}
			} else {
				HexaScroll iScroll = containerScroll.GetComponent<HexaScroll>();
				if (iScroll != null) {
					iScroll.color = _color;
				}
			}
		}
	}

	/*
	 * Is visible in renderers camera ?
	 */
	public bool isVisible() {
		if (isScroll) {
			return containerScroll.renderer.isVisible;
		} else {
			if (containerDeco.isVisible()) {
				return true;
			}
			return containerGround.isVisible();
		}
	}

	/* Retrieve all containers */
	void Awake() {
		// Only direct children named "ui", "deco", "ground" and "fx" are picked up; a missing one
		// leaves its container null and later color or display calls will throw on it.
		foreach (Transform x in transform) {
			/* UI Container */
			if (x.name == "ui") {
				containerUI = x.gameObject;
			}

			/* Containers Deco and Ground */
			if (x.name == "deco") {
				// Deco is pushed 4 units toward the camera so it draws over every ground tile of
				// neighbouring hexes, not just its own.
				HexaSpriteContainer hSprite = x.gameObject.AddComponent<HexaSpriteContainer>();
				hSprite.hSprite = this;
				containerDeco = hSprite;
				
				/* Modify layer to be displayed over all ground tiles */
				containerDeco.transform.localPosition = new Vector3(containerDeco.transform.localPosition.x, containerDeco.transform.localPosition.y, containerDeco.transform.localPosition.z - 4);
			}
			if (x.name == "ground") {
				HexaSpriteContainer hSprite = x.gameObject.AddComponent<HexaSpriteContainer>();
				hSprite.hSprite = this;
				containerGround = hSprite;
			}
			
			/* FX */
			if (x.name == "fx") {
				HexaSpriteContainerFX hSprite = x.gameObject.AddComponent<HexaSpriteContainerFX>();
				hSprite.hSprite = this;
				containerFX = hSprite;
			}
		}
	}

	/*
	 * Add a socle under the sprite
	 */
	public void addSocle() {
		if (hasSocle) {
			return;
		}

		/* Ground */
		GameObject prefab = TileStore.GetInstance().socle;
		socle = Instantiate(prefab) as GameObject;
		socle.transform.parent = containerGround.transform;
		// Placed 1.01 behind the prefab's own z so the socle draws under the ground sprites of
		// this tile.
		socle.transform.localPosition = new Vector3(0, 0, prefab.transform.localPosition.z+1.01f);
		socle.name = prefab.name;

		/* Scroll */
		if (isInBattle) {
			// In battle a second socle is made under the scroll; it is kept apart so removeSocle
			// destroys both.
			prefab = TileStore.GetInstance().socle;
			scrollSocle = Instantiate(prefab) as GameObject;
			scrollSocle.transform.parent = containerScroll.transform;
			scrollSocle.transform.localPosition = new Vector3(0, 0, prefab.transform.localPosition.z+1.01f);
			scrollSocle.name = prefab.name;
		}

		hasSocle = true;
	}

	/*
	 * Remove the socle
	 */
	public void removeSocle() {
		Destroy(socle);
		if (scrollSocle != null) {
			Destroy(scrollSocle);
			scrollSocle = null;
		}
		hasSocle = false;
	}

	/*
	 * Add icon over ground
	 */
	public void addGroundIcon() {
		if (hasGroundIcon) {
			return;
		}

		GameObject prefab = TileStore.GetInstance().bag;
		bag = Instantiate(prefab) as GameObject;
		bag.transform.parent = containerDeco.transform;
		// Offset inside the deco container so the bag sits above and left of the tile centre, over
		// the ground.
		bag.transform.localPosition = new Vector3(-1.4f, 2, -0.5f);
		bag.name = "bag";

		hasGroundIcon = true;
	}

	/*
	 * Remove the icon over ground
	 */
	public void removeGroundIcon() {
		Destroy(bag);
		hasGroundIcon = false;
	}

	/*
	 * Batch all sprites in the same container
	 */
	public void batch() {
		/* Update position for z sorting */
		containerGround.transform.position = new Vector3(containerGround.transform.position.x, containerGround.transform.position.y, BattleConfig.zGround+containerGround.transform.position.y);

		// The z update above runs on every call, even when already batched, so moving tiles keep
		// sorting by their y.
		if (isBatch || !needBatch) {
			return;
		}

		/* Batch */
		createBatch(containerGround.gameObject);
		createBatch(containerDeco.gameObject);
		if (isInBattle) {
			createBatch(containerScroll.gameObject);
		}

		isBatch = true;
	}

	/*
	 * Create a batch for all sprite
	 */
	private void createBatch(GameObject container) {
		// Must run before the children are destroyed; the array is sized to the child count, so
		// every child needs a tk2dSprite or the list holds a null and the loop throws.
		tk2dStaticSpriteBatcher batcher = container.AddComponent<tk2dStaticSpriteBatcher>();
		batcher.batchedSprites = new tk2dBatchedSprite[container.transform.childCount];
		
		List<tk2dSprite> tSprites = new List<tk2dSprite>();
		foreach (Transform x in container.transform) {
			tk2dSprite tSprite = x.GetComponent<tk2dSprite>();
			tSprites.Add(tSprite);
		}
		
		/* Ordering by 'z' position for well display */
		tSprites = tSprites.OrderByDescending(t => t.transform.localPosition.z).ToList();
		
		/* Convert each tk2dSprite to tk2dBatchedSprite */
		int i = 0;
		foreach (tk2dSprite x in tSprites) {
			tk2dBatchedSprite batched = new tk2dBatchedSprite();
			batched.spriteCollection = x.Collection;
			batched.spriteId = x.spriteId;
			// Rotation and scale of the source sprites are dropped; only their local position is
			// kept in the batch.
			batched.relativeMatrix.SetTRS(x.transform.localPosition, Quaternion.identity, Vector3.one);
			batcher.batchedSprites[i] = batched;
			i++;
			
			/* Remove the base sprite */
			Destroy(x.gameObject);
		}
		
		/* Create the batcher */
		batcher.Build();
	}

	/*
	 * Set some sprite
	 */
	public void setupBattle() {

	}

	/*
	 * Retrieve tile position
	 */
	public Vector3 GetPositionTile() {
		return tile.position;
	}
	
	/*
	 * Retrieve sprite position in real viewport
	 */
	public Vector3 GetPositionSprite() {
		return HexaTransform.tileToViewPort(GetPositionTile());
	}

	/*
	 * Get the standard color
	 */
	public Color getDisplayedColor() {
		return getDisplayedColor(1);
	}
	public Color getDisplayedColor(float alpha) {
		return new Color(1, 1, 1, alpha);

	}

	/*
	 * Get out of view color
	 */
	public Color getOutOfViewColor() {
		return getOutOfViewColor(1);
	}
	public Color getOutOfViewColor(float alpha) {
		// The alpha argument is ignored; the result is always opaque grey at 40%.
		return new Color(0.4f, 0.4f, 0.4f, 1);
	}

	/*
	 * Create variants for this tile
	 */
	public void createVariants(HexaTile hTile) {
		createVariants(hTile, true);
	}
	/// <summary>
	/// tileNames is indexed by ground sprites first, then deco sprites, in child order; changing
	/// the child order of either container shifts which name goes to which sprite.
	/// </summary>
	public void createVariants(HexaTile hTile, bool save) {
		tile = hTile;

		/* Sprite variants */
		int i = 0;

		/* Ground */
		List<tk2dSprite> tSprites = new List<tk2dSprite>();
		foreach (Transform x in containerGround.transform) {
			tk2dSprite tSprite = x.GetComponent<tk2dSprite>();
			tSprites.Add(tSprite);
		}
		
		/* Deco */
		foreach (Transform x in containerDeco.transform) {
			tk2dSprite tSprite = x.GetComponent<tk2dSprite>();
			tSprites.Add(tSprite);
		}
		
		foreach (tk2dSprite x in tSprites) {
			string vColour = string.Empty;
			// A null entry means no variant was chosen yet; the pick is written back so the tile
			// shows the same variant next time.
			if (tile.tileNames[i] == null) {
				string rndVariant = TilesetLibrary.GetInstance().getTileset(tile.tileset).pickVariantColour(x.CurrentSprite.name, hTile);
				
				/* Case of road, we need to force displaying road under a event */
				if (tile.isRoad() && x.name == "ground") {
					// A road tile next to a building takes the ground art of the first such
					// neighbour that has one, so the road runs under the event.
					System.Array pos = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
					foreach (HexaTool.neighboorPos y in pos) {
						HexaTile neighboor = HexaTool.getNeighboorHexaTile(y, tile);
						if (neighboor.building != 0) {
							string hasWay = neighboor.getGroundName();
							if (hasWay != string.Empty) {
								rndVariant = TilesetLibrary.GetInstance().getTileset(tile.tileset).pickVariantColour(hasWay, hTile);
								break;
							}
						}
					}
				}
				
				/* Affect rvariant found */
				tile.tileNames[i] = rndVariant;
				vColour = rndVariant;
			} else {
				// Guards against tileNames shorter than the sprite list, though the null check
				// above would already index past its end.
				vColour = tile.tileNames.Length > i ? tile.tileNames[i] : vColour;
			}
			x.SetSprite(vColour);
			i++;
		}

		/* Scroll */
		if (isInBattle) {
			GameObject prefab = ScrollLibrary.Instance.getScroll(walkable);
			GameObject sprite = Instantiate(prefab) as GameObject;
			sprite.transform.parent = gameObject.transform;
			sprite.transform.localPosition = new Vector3(0, 0, prefab.transform.localPosition.z);
			sprite.name = prefab.name;
			containerScroll = sprite;
			HexaScroll hScroll = sprite.GetComponent<HexaScroll>();
			hScroll.batch();
		}

		/* Save this sprite */
		if (save) {
			// Saved by integer tile coordinates; a later tile at the same coords replaces this
			// entry.
			TileStore.GetInstance().setSpriteByCoords((int)GetPositionTile().x, (int)GetPositionTile().y, this);
		}
	}

	/*
	 * Display neighboor to a position (in fovrange)
	 * And remove old fov
	 */
	public void displayNeighboorsFromTile(int fovMin, int fovMax, bool animation) {
		/* Retrieve tiles to hide */
		HexaFOV hFOV = TileStore.GetInstance().fov;
		List<HexaFOVNode> oToHide = new List<HexaFOVNode>();
		// Copied before getFOV, because getFOV rebuilds the visibles list and oToDisplay below
		// refers to the new one.
		oToHide.AddRange(hFOV.visibles);
		
		/* Retrieve new tiles to display */
		hFOV.start = GetPositionTile();
		hFOV.range = fovMax;
		hFOV.rangeMin = fovMin;
		hFOV.getFOV();
		List<HexaFOVNode> oToDisplay = hFOV.visibles;
		
		/* Hide others yet visible */
		foreach (HexaFOVNode x in oToHide) {
			HexaSprite vSprite = TileStore.GetInstance().getHexaSpriteByCoords(x.position);
			if (vSprite == null) {
				continue;
			}
			
			// Tiles still inside the new field of view are kept lit, so only tiles leaving the
			// view get dimmed.
			if (hFOV.isInFOV(x.position)) {
				continue;
			}
			
			// Only fully lit tiles are dimmed, so a tile already grey or still fading is not
			// hidden twice.
			if (vSprite.color == this.getDisplayedColor() && !vSprite.isScroll) {
				EventNPC hNPC = EventStore.GetInstance().getNPC(vSprite.tile.position);
				if (hNPC != null) {
					hNPC.hide();
				}
				
				List<HexaEvent> hEvents = EventStore.GetInstance().getEventsAt(vSprite.tile.position);
				if (hEvents != null) {
					foreach (HexaEvent e in hEvents) {
						HexaInformation info = WorldMapUI.GetInstance().getInformationByEvent(e);
						if (info == null) {
							continue;
						}
						info.hide();
					}
				}
				
				if (EventStore.GetInstance().getItemsAt(vSprite.tile.position).Count > 0) {
					EventStore.GetInstance().groundRemoveItem(vSprite.tile.position);
				}
				
				vSprite.tintToBlack(true);
			}
		}
		
		/* Display tile not displayed */
		foreach (HexaFOVNode x in oToDisplay) {
			HexaSprite vSprite = TileStore.GetInstance().getHexaSpriteByCoords(x.position);
			if (vSprite == null) {
				continue;
			}

			/* Store the visited cell to learn all that the hero has seen */
			HeroStore.GetInstance().addVisitedTile(x.position);
			
			/* Display event or not */
			vSprite.display(false);

			EventNPC hNPC = EventStore.GetInstance().getNPC(vSprite.tile.position);
			if (hNPC != null) {
				hNPC.show();
			}
			
			List<HexaEvent> hEvents = EventStore.GetInstance().getEventsAt(vSprite.tile.position);
			if (hEvents != null) {
				foreach (HexaEvent e in hEvents) {
					HexaInformation info = WorldMapUI.GetInstance().getInformationByEvent(e);
					if (info == null) {
						continue;
					}
					info.show();
				}
			}
			
			// Only tiles that were dimmed get their item icon and fade back, so tiles lit already
			// are not re-tweened every move.
			if (vSprite.color != getDisplayedColor()) {
				/* Event's item */
				if (EventStore.GetInstance().getItemsAt(vSprite.tile.position).Count > 0) {
					vSprite.addGroundIcon();
				}
				
				vSprite.undoTint();
			}
		}
	}

	/*
	 * Display the sprite or its scroll
	 */
	public void display(bool scroll) {

		if (scroll) {
			// Switching to the scroll is immediate; only the way back from scroll to sprite is
			// animated.
			isScroll = scroll;
			containerDeco.gameObject.SetActive(false);
			containerGround.gameObject.SetActive(false);
			containerUI.SetActive(false);
			if (containerFX != null) {
				containerFX.gameObject.SetActive(false);
			}
			if (isInBattle) {
				containerScroll.SetActive(true);
				HexaScroll hScroll = containerScroll.GetComponent<HexaScroll>();
				hScroll.color = new Color(0.8f, 0.8f, 0.8f, 1);
			}
		} else {
			if (isScroll == scroll) {
				/* Sprite is already displayed */
				containerDeco.gameObject.SetActive(true);
				containerGround.gameObject.SetActive(true);
				containerUI.SetActive(true);
				if (containerFX != null) {
					containerFX.gameObject.SetActive(true);
				}
				if (isInBattle) {
					containerScroll.SetActive(false);
				}
			} else {
				/* Apparition */
				isScroll = scroll;
				// A random delay of 0, 0.1 or 0.2 seconds staggers tiles so a revealed area does
				// not pop in all at once.
				Invoke("animate", RandomConfig.Range(0, 3) / 10f);
			}
		}

	}

	/*
	 * Animate the sprite apparition
	 */
	void animate() {
		if (isInBattle) {
			HexaScroll hScroll = containerScroll.GetComponent<HexaScroll>();

			// Fades the scroll to transparent, then endFadeScroll deactivates it.
			TweenParms tweenParms = new TweenParms()
				.Prop("color", new Color(hScroll.color.r, hScroll.color.g, hScroll.color.b, 0f))
					.Ease(EaseType.EaseInSine)
					.OnComplete(endFadeScroll);
			
			HOTween.To(hScroll, 0.2f, tweenParms);
		} else {
			TweenParms tweenParms = new TweenParms();

			/* Apparition */
			tweenParms = new TweenParms()
				.Prop("localScale", new Vector3(1, 1, 1))
					.Ease(EaseType.EaseOutQuad);
				
			/* Animation */
			HOTween.To(transform, 0.4f, tweenParms);
			// Scale is reset to zero after the tween starts; HOTween reads the start value on its
			// first update, so the tile still grows from 0 to 1.
			transform.localScale = new Vector3(0, 0, 1);
		}

		/* Miss display */
		containerDeco.gameObject.SetActive(true);
		containerGround.gameObject.SetActive(true);
		containerUI.SetActive(true);
		if (containerFX != null) {
			containerFX.gameObject.SetActive(true);
		}
	}

	void endFadeScroll() {
		HexaScroll hScroll = containerScroll.GetComponent<HexaScroll>();
		hScroll.gameObject.SetActive(false);
	}
	
	/*
	 * Start rollover effect
	 */
	public bool rollover() {
		/* Already rollover */
		if (isRollover) {
			return false;
		}

		/* Block input */
		if (GameConfig.blockInput) {
			return false;
		}
		
		isRollover = true;
		
		addSocle();
		
		/* Elevate sprite */
		transform.localPosition = GetPositionSprite();
		
		// Kills any running rollout tween that would otherwise keep moving the tile down.
		HOTween.Kill(transform);
		TweenParms tweenParms = new TweenParms()
			.Prop("localPosition", transform.localPosition + new Vector3(0, 0.3f, 0))
				.Ease(EaseType.EaseOutExpo);
		
		/* Animation */
		HOTween.To(transform, 0.25f, tweenParms);

		/* Change color */
		float alphaBackup;
		alphaBackup = containerGround.color.a;
		// Keeps the current alpha so a tile faded by hideInForeground stays faded while hovered.
		containerGround.color = getDisplayedColor(alphaBackup);
		containerDeco.color = getDisplayedColor(alphaBackup);

		return true;
	}

	/*
	 * Stop rollover effect
	 */
	public bool rollout() {
		/* Already rollover */
		if (!isRollover) {
			return false;
		}
		
		/* Block input */
		if (GameConfig.blockInput) {
			return false;
		}

		isRollover = false;
		
		/* Down sprite */
		transform.localPosition = GetPositionSprite() + new Vector3(0, 0.3f, 0);

		HOTween.Kill(transform);
		TweenParms tweenParms = new TweenParms()
				.Prop("localPosition", transform.localPosition + new Vector3(0, -0.3f, 0))
					.Ease(EaseType.EaseOutExpo);
		
		/* Animation */
		HOTween.To(transform, 0.25f, tweenParms);
		
		/* Change color */
		containerGround.color = getDisplayedColor();
		containerDeco.color = getDisplayedColor();

		return true;
	}

	/*
	 * Show tile in foreground
	 */
	public void showInForegroundBattle() {
		/* Display neighboors */
		System.Array pos = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
		foreach (HexaTool.neighboorPos x in pos) {
			Vector3 nPos = HexaTool.getNeighboorPos(x, tile.position);
			HexaSprite nSprite = BattleLibrary.Instance.getHexaSprite(nPos);
			if (nSprite == null) {
				continue;
			}
			
			Color cColor = getDisplayedColor();
			// The color comes from this tile's view state, not the neighbour's, so neighbours
			// follow whether this tile is dimmed.
			if (isOutOfView) {
				cColor = getOutOfViewColor();
			}
			
			/* Animation */
			HOTween.Kill(nSprite.containerDeco);
			TweenParms sprColor = new TweenParms().Prop("color", cColor).Ease(EaseType.EaseInSine);
			
			/* Animation */
			HOTween.To(nSprite.containerDeco, 0.2f, sprColor);
		}
	}

	/*
	 * Show tile in foreground
	 */
	public void showInForeground() {
		/* Display neighboors */
		System.Array pos = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
		foreach (HexaTool.neighboorPos x in pos) {
			Vector3 nPos = HexaTool.getNeighboorPos(x, tile.position);
			HexaSprite nSprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(nPos);
			if (nSprite == null) {
				continue;
			}
			
			if (nSprite.isOutOfView) {
				continue;
			}
			
			Color cColor = getDisplayedColor();
			if (isOutOfView) {
				cColor = getOutOfViewColor();
			}
			
			/* Animation */
			HOTween.Kill(nSprite.containerDeco);
			TweenParms sprColor = new TweenParms().Prop("color", cColor).Ease(EaseType.EaseInSine);
			
			/* Animation */
			HOTween.To(nSprite.containerDeco, 0.2f, sprColor);
		}
	}

	/*
	 * Hide tile in foreground
	 */
	public void hideInForegroundBattle() {
		/* Fade neighboors */
		System.Array pos = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
		foreach (HexaTool.neighboorPos x in pos) {
			Vector3 nPos = HexaTool.getNeighboorPos(x, tile.position);
			HexaSprite nSprite = BattleLibrary.Instance.getHexaSprite(nPos);
			if (nSprite == null) {
				continue;
			}
			
			Color cColor = getDisplayedColor();
			if (isOutOfView) {
				cColor = getOutOfViewColor();
			}
			// The neighbours' deco goes to one third opacity so this tile is not hidden behind
			// their decoration.
			cColor.a = 0.33f;
			
			/* Animation */
			HOTween.Kill(nSprite.containerDeco);
			TweenParms sprColor = new TweenParms().Prop("color", cColor).Ease(EaseType.EaseInSine);
			
			/* Animation */
			HOTween.To(nSprite.containerDeco, 0.2f, sprColor);
		}
	}

	/*
	 * Hide tile in foreground
	 */
	public void hideInForeground() {
		/* Fade neighboors */
		System.Array pos = System.Enum.GetValues(typeof(HexaTool.neighboorPos));
		foreach (HexaTool.neighboorPos x in pos) {
			Vector3 nPos = HexaTool.getNeighboorPos(x, tile.position);
			if (!WorldMap.GetInstance().inMap(nPos)) {
				continue;
			}
			// Neighbours with an event keep full deco so the event stays readable.
			if (EventStore.GetInstance().hasEvent(nPos)) {
				continue;
			}
			HexaSprite nSprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(nPos);
			if (nSprite == null) {
				continue;
			}
			if (nSprite.isOutOfView) {
				continue;
			}
			
			Color cColor = getDisplayedColor();
			if (isOutOfView) {
				cColor = getOutOfViewColor();
			}
			/* Set alpha */
			cColor.a = 0.33f;
			
			/* Animation */
			HOTween.Kill(nSprite.containerDeco);
			TweenParms sprColor = new TweenParms()
				.Prop("color", cColor)
					.Ease(EaseType.EaseInSine);
			
			/* Animation */
			HOTween.To(nSprite.containerDeco, 0.2f, sprColor);
		}
	}

	/*
	 * Tween to black
	 */
	public void tintToBlack(bool animation) {
		if (animation) {
			isOutOfView = true;
			tintTo(getOutOfViewColor());
		} else {
			isOutOfView = true;
			color = getOutOfViewColor();
		}

		if (containerFX != null) {
			containerFX.outFOV();
		}
	}
	
	public void tintTo(Color color) {
		tintTo(color, 0.2f);
	}
	/* Tween to a color */
	public void tintTo(Color color, float time) {
		// Any tint, even toward the lit color, marks the tile out of view; undoTint is the only
		// way back.
		isOutOfView = true;

		if (containerFX != null) {
			containerFX.outFOV();
		}
		
		TweenParms tweenParms = new TweenParms()
			.Prop("color",  color)
				.Ease(EaseType.Linear);
		// Tweens the color property of this object, so every frame goes through the setter and
		// reaches all containers.
		HOTween.To(this, time, tweenParms);
	}

	/*
	 * Get full color
	 */
	public void undoTint() {
		isOutOfView = false;

		if (containerFX != null) {
			containerFX.inFOV();
		}

		TweenParms tweenParms = new TweenParms()
			.Prop("color",  getDisplayedColor())
				.Ease(EaseType.Linear);
		HOTween.To(this, 0.2f, tweenParms);
	}

	/*
	 * Display the sprite
	 */
	public void show() {
		this.gameObject.SetActive(true);
	}

	/*
	 * Hide the sprite
	 */
	public void hide() {
		hide(false);
	}
	public void hide(bool destroy) {
		this.gameObject.SetActive(false);
		// The object is deactivated first so it vanishes at once, while Destroy only takes effect
		// at the end of the frame.
		if (destroy) {
			Destroy(this.gameObject);
		}
	}
}
