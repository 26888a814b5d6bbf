/*
 * Drives the tk2d world camera over the map and in battle. LateUpdate runs shake first. Otherwise
 * it tracks a visible non-player unit in battle, follows the hero outside battle, or hands input
 * to the drag and edge-scroll handlers. Moves, flings and tile jumps all pass through applyBounds,
 * which keeps the view's screen extents inside boundsBottomLeft..boundsTopRight. HOTween animates
 * moves, zoom, the night value and a black overlay fade; completion callbacks ride as the first
 * tween parameter and are run by the end* handlers. Awake picks the mobile or PC night renderer,
 * which Start then configures, and separate methods start and stop music and ambience loops by
 * floor type.
 */
using UnityEngine;
using System;
using Holoville.HOTween;


public class WorldCamera : MonoBehaviour
{

	/// <summary>
	/// Cached in Awake; its ScreenExtents give the view edges as offsets from the camera position
	/// in every bound check.
	/// </summary>
	private tk2dCamera tkCamera;
	/// <summary>
	/// Full-screen overlay, sized in Awake and kept inactive until showBgBlack.
	/// </summary>
	public tk2dTiledSprite bgBlack;

	/// <summary>
	/// Reset in Awake to (0,0)..(1000,1000); world-space limits the visible edges are held within.
	/// </summary>
	public Vector3 boundsBottomLeft;
	public Vector3 boundsTopRight;

	/// <summary>
	/// Outside battle, true hands the camera to player input and false makes it follow the hero.
	/// Animated moveToTile clears it and sets it again on completion.
	/// </summary>
	public bool canControlCamera;

	bool touchStart;
	/// <summary>
	/// Vector3.zero means no drag anchor yet; the first held frame of a drag fills it in.
	/// </summary>
	Vector3 touchStartTouchPosition;
	/// <summary>
	/// Drag anchor for the camera, rebased per axis whenever that axis is blocked at a bound.
	/// </summary>
	Vector3 touchStartCameraPosition;
	/// <summary>
	/// Camera position at the start of the drag, never rebased, used only to measure
	/// touchMoveDistance.
	/// </summary>
	Vector3 touchStaticStartCameraPosition;
	/// <summary>
	/// Previous frame's position and drag direction, kept so the release can fling in the last
	/// movement's direction.
	/// </summary>
	Vector3 touchOldCameraPosition;
	Vector3 touchLastDirection;
	/// <summary>
	/// Distance the camera has moved since the drag began, reset to 0 on release; read through
	/// getTouchMoveDistance.
	/// </summary>
	public float touchMoveDistance;

	/// <summary>
	/// While non-null both manual control handlers return early; in battle the camera tracks it
	/// only if it is off the player's team and visible.
	/// </summary>
	private HexaBattleUnit followedUnit;

	bool isShaking;
	float shakeDuration;
	float shakeAmount;
	/// <summary>
	/// Local position captured when a shake starts; endShake moves back to it.
	/// </summary>
	Vector3 originalPos;

	/// <summary>
	/// True during an animated moveToTile; blocks drag and edge scroll until endMoveTotile.
	/// </summary>
	public bool isMoving;
	

	/// <summary>
	/// Base zoom that changeZoomFactor scales. Captured before the touch override, so on touch
	/// devices it holds dpiFactor until BattleEnded refreshes it.
	/// </summary>
	float zoomFactor;

	/// <summary>
	/// Starts at -1 so the first setNight with any other value reaches the renderer.
	/// </summary>
	public float night = -1;
	
	/// <summary>
	/// Tweened by name through HOTween in setTweenNight, so the field name must match the
	/// "tweenNight" string.
	/// </summary>
	public float tweenNight;
    public CameraRenderNight renderNight;
    [DoNotSerialize]
    public ParticleSystem rain;
    [DoNotSerialize]
    public ParticleSystem snow;
    [DoNotSerialize]
    public GameObject fallingLeaves;
	
	/// <summary>
	/// 1 means no battle zoom is applied; otherwise it holds the multiplier that BattleEnded
	/// divides back out.
	/// </summary>
	private float zoomBattle = 1;
	
	public bool bgBlackIsDisplay;

	public bool overideFollow;

	/// <summary>
	/// Searches by tag on every call, so the scene needs one object tagged "HexaCamera" carrying
	/// this component.
	/// </summary>
	public static WorldCamera GetInstance() {
		return GameObject.FindGameObjectWithTag("HexaCamera").GetComponent<WorldCamera>();
	}

	/// <summary>
	/// Flips the battle zoom on and off. On touch, ZoomFactor 1 tweens to 0.9 and zoomBattle
	/// becomes 0.9; the next call tweens 0.9/0.9 back to 1. On desktop the multiplier is 1, so
	/// zoomBattle stays 1 and the tween target equals the current zoom.
	/// </summary>
	public void toggleMultiplier() {
		tk2dCamera tk = GetComponent<tk2dCamera>();

		float multiplier = DeviceUtils.isTouch() ? 0.9f : 1.0f;

		TweenParms par = new TweenParms();

		if (zoomBattle == 1) {
			zoomBattle = multiplier;
			par.Prop("ZoomFactor", tk.ZoomFactor * multiplier);
		} else {
			zoomBattle = 1;
			par.Prop("ZoomFactor", tk.ZoomFactor / multiplier);
		}

		HOTween.To(tk, 0.2f, par);

	}

	void Awake() {

		tkCamera = GetComponent<tk2dCamera>();
		
		// zoomFactor takes this dpi value before the touch branch replaces the live zoom with 1
		// and switches to fit-height scaling.
		tkCamera.ZoomFactor = GameConfig.dpiFactor;
		Camera cam = GetComponent<Camera>();

		zoomFactor = tkCamera.ZoomFactor;

		if (DeviceUtils.isTouch()) {
			Debug.LogWarning("overide");
			tkCamera.CurrentResolutionOverride.autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;
			tkCamera.ZoomFactor = 1f;
		}
		

		// Both night renderer components must be on this object; the chosen one is initialised and
		// activated and the other deactivated.
		CameraRenderNightMobile renderMobile = GetComponent<CameraRenderNightMobile>();
        CameraRenderNightPC renderPC = GetComponent<CameraRenderNightPC>();
        if (DeviceUtils.isTouch()) {
            renderNight = renderMobile;
            renderNight.init();
            renderMobile.activate();
            renderPC.deactivate();
        } else {
            renderNight = renderPC;
            renderNight.init();
            renderMobile.deactivate();
            renderPC.activate();
        }


		boundsBottomLeft = Vector3.zero;
		boundsTopRight = new Vector3(1000,1000,0);


		followedUnit = null;



		// Makes the overlay 1.2 times the camera's pixel size in each dimension, then hides it.
		bgBlack.dimensions = new Vector2(cam.pixelWidth*1.2f,cam.pixelHeight*1.2f);
		bgBlack.gameObject.SetActive(false);

	}
	
	public void Start() {


        // Relies on Awake having already assigned and initialised renderNight.
        renderNight.updateSettings();

	}

	/// <summary>
	/// Stops every track first so at most one plays; a floor type without a case ends up silent.
	/// </summary>
	public void playMusic() {

		GameConfig.FloorType floorType = WorldFloorStore.GetInstance().getFloorCurrentType();

		stopMusic();

		switch (floorType) {
		case GameConfig.FloorType.Campaign:
			AudioManager.Instance.playStandalone("music_world1",gameObject);
			break;
		case GameConfig.FloorType.Town:
			AudioManager.Instance.playStandalone("music_world2",gameObject);
			break;
		case GameConfig.FloorType.Mountain:
			AudioManager.Instance.playStandalone("music_world3",gameObject);
			break;
		case GameConfig.FloorType.Ruin:
			AudioManager.Instance.playStandalone("music_world4",gameObject);
			break;
		case GameConfig.FloorType.Castle:
			AudioManager.Instance.playStandalone("music_world5",gameObject);
			break;
		case GameConfig.FloorType.Necropolis:
			AudioManager.Instance.playStandalone("music_dlc1",gameObject);
			break;
		}
	}
	
	public void stopMusic() {
		AudioManager.Instance.stopStandAlone("music_world1",gameObject);
		AudioManager.Instance.stopStandAlone("music_world2",gameObject);
		AudioManager.Instance.stopStandAlone("music_world3",gameObject);
		AudioManager.Instance.stopStandAlone("music_world4",gameObject);
		AudioManager.Instance.stopStandAlone("music_world5",gameObject);
		AudioManager.Instance.stopStandAlone("music_dlc1",gameObject);
	}
	
	
	/// <summary>
	/// Skipped on touch devices. In battle the map tileset comes first: castle and tower interiors
	/// play the castle ambience, plain and cavern interiors play nothing, and any other tileset
	/// falls through to the floor-type choice.
	/// </summary>
	public void playAmbiance() {
		if (DeviceUtils.isTouch()) return;
		GameConfig.FloorType floorType = WorldFloorStore.GetInstance().getFloorCurrentType();

		stopAmbiance();
		
		if (WorldMapState.GetInstance().isInBattle()) {
			Debug.Log(WorldMapState.GetInstance().currentBattle.map.tileset);
			
			switch (WorldMapState.GetInstance().currentBattle.map.tileset) {
			case TilesetLibrary.TILESET.CASTLE_INTERIOR:
			case TilesetLibrary.TILESET.TOWER_INTERIOR:
				AudioManager.Instance.playStandalone("amb_floor3_castle",gameObject);
				return;
			case TilesetLibrary.TILESET.INTERIOR:
			case TilesetLibrary.TILESET.CAVERN_INTERIOR:
				return;
			}
		}
		
		switch (floorType) {
		case GameConfig.FloorType.Campaign:
			AudioManager.Instance.playStandalone("amb_floor1_forest",gameObject);
			break;
		case GameConfig.FloorType.Town:
			AudioManager.Instance.playStandalone("amb_floor2_city",gameObject);
			break;
		case GameConfig.FloorType.Mountain:
			AudioManager.Instance.playStandalone("amb_floor4_mountain",gameObject);
			break;
		case GameConfig.FloorType.Ruin:
			AudioManager.Instance.playStandalone("amb_floor5_ruin",gameObject);
			break;
		// Castle floors and unlisted types play no ambience after the stop.
		case GameConfig.FloorType.Castle:
			break;
		}
	}
	
	public void stopAmbiance() {
		AudioManager.Instance.stopStandAlone("amb_floor1_forest",gameObject);
		AudioManager.Instance.stopStandAlone("amb_floor2_city",gameObject);
		AudioManager.Instance.stopStandAlone("amb_floor4_mountain",gameObject);
		AudioManager.Instance.stopStandAlone("amb_floor5_ruin",gameObject);
		AudioManager.Instance.stopStandAlone("amb_floor3_castle",gameObject);
	}

	public void end() {
		stopAmbiance();
		stopMusic();
	}
	
	/// <summary>
	/// Order each frame: a running shake takes the camera exclusively, then unit following or input
	/// in battle, then input or hero following outside battle.
	/// </summary>
	void LateUpdate() {
		if (isShaking) {
			if (shakeDuration > 0) {
				// Each axis draws its own insideUnitSphere sample, so x and y each move up to
				// shakeAmount around originalPos; z is kept.
				transform.localPosition = new Vector3( originalPos.x + UnityEngine.Random.insideUnitSphere.x * shakeAmount,
				                                       originalPos.y + UnityEngine.Random.insideUnitSphere.y * shakeAmount, 
				                                       originalPos.z);
				
				shakeDuration -= Time.deltaTime;
			} else {
				endShake();				
			}
			return;
		}
		
		

		if (WorldMapState.GetInstance().isInBattle()) {
			if (!overideFollow && followedUnit!=null && followedUnit.team!=UnitsManager.Instance.playerTeam && followedUnit.isVisible) {
				
				// Runs every frame while following, so each call restarts moveTo's 0.5 s tween
				// toward the unit's latest position.
				moveTo(followedUnit.gameObject.transform.position);
			} else {
				controlCamera();
			}
		} else {

			if (canControlCamera) {
				controlCamera();
			
			} else {
				Hero hero = WorldMap.GetInstance().hero;
				if (hero == null) return;

				// The hero position is pixel-snapped before moveTo bounds it.
				moveTo(SnapToPixel(hero.gameObject.transform.position));
			}
		}


	}
	
	public void startControlCamera() {
		canControlCamera = true;
	}
	
	/// <summary>
	/// Clears the drag anchors and distance as well, so the next press starts a fresh drag.
	/// </summary>
	public void stopControlCamera() {
		canControlCamera = false;
		touchStart = false;
		touchStartTouchPosition = Vector3.zero;
		touchStartCameraPosition = Vector3.zero;
		touchStaticStartCameraPosition = Vector3.zero;
		touchMoveDistance = 0f;
	}
	
	public void controlCamera() {

		if (DeviceUtils.isTouch()) {
			controlCameraTouch();

		}

		if (DeviceUtils.isDesktop()) {
			controlCameraDesktop();
			controlCameraTouch();		
		}
	}

	/// <summary>
	/// Mouse-button drag with bounds and a fling on release. The camera is snapped to the pixel
	/// grid before the early returns, so it snaps even while moving or following.
	/// </summary>
	public void controlCameraTouch() {
		transform.position = SnapToPixel(transform.position);
		if (isMoving) return;

		if (followedUnit!=null) return;

		bool limitExtentLeft = false;
		bool limitExtentRight = false;
		bool limitExtentTop = false;
		bool limitExtentBottom = false;

		// The left view edge is position.x + ScreenExtents.x and the right edge adds width. A flag
		// is set when an edge is at or past its bound.
		if (transform.position.x + tkCamera.ScreenExtents.x <= boundsBottomLeft.x) limitExtentLeft = true;
		if (transform.position.x + (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x) >= boundsTopRight.x) limitExtentRight = true;
		
		if (transform.position.y + tkCamera.ScreenExtents.y <= boundsBottomLeft.y) limitExtentBottom = true;
		if (transform.position.y + (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y) >= boundsTopRight.y) limitExtentTop = true;



		if (Input.GetMouseButtonDown(0)) {
			// A press kills any tween on the transform, including a running fling, so the drag
			// takes over at once.
			HOTween.Kill(transform);
			touchStart = true;
		}

		if (Input.GetMouseButton(0) && touchStart) {
			if (touchStartTouchPosition == Vector3.zero) {
				touchStartTouchPosition = Input.mousePosition;
				touchStartCameraPosition = transform.position;
				touchStaticStartCameraPosition = transform.position;
			}

			touchMoveDistance = Vector3.Distance(touchStaticStartCameraPosition,transform.position);;

			Camera cam = GetComponent<Camera>();
			// World-space offset of the pointer from its anchor, negated so the map tracks the
			// pointer: dragging right moves the camera left.
			Vector3 direction = cam.ScreenToWorldPoint(Input.mousePosition) - cam.ScreenToWorldPoint(touchStartTouchPosition);
			direction *= -1;
			Vector3 new_pos = new Vector3();
			new_pos.x = touchStartCameraPosition.x + direction.x;
			new_pos.y = touchStartCameraPosition.y + direction.y;

			// While blocked at a bound and pushing outward, x stays put and the anchor moves to
			// the current pointer, so reversing moves the camera at once without first undoing the
			// overshoot.
			if ((direction.x < 0 && limitExtentLeft) || (direction.x > 0 && limitExtentRight)) {
				new_pos.x = transform.position.x;
				touchStartTouchPosition.x = Input.mousePosition.x;
				touchStartCameraPosition.x = transform.position.x;
			}

			if ((direction.y < 0 && limitExtentBottom) || (direction.y > 0 && limitExtentTop)) {
				new_pos.y = transform.position.y;
				touchStartTouchPosition.y = Input.mousePosition.y;
				touchStartCameraPosition.y = transform.position.y;
			}
			
			new_pos.z = transform.position.z;
			touchOldCameraPosition = transform.position;
			touchLastDirection = direction;
			transform.position = new_pos;
		}



		// Fling: extra distance is the last frame's movement times the last direction, signed by
		// the branches. With last-frame move +0.5 and direction 2, dest.x gains 1; with -0.5 and
		// -2, dest.x loses 1. The result is bounded and eased over 1 s.
		if (Input.GetMouseButtonUp(0) && touchStart) {
			touchStartTouchPosition = Vector3.zero;
			touchStartCameraPosition = Vector3.zero;
			touchStaticStartCameraPosition = Vector3.zero;
			touchMoveDistance = 0f;
			
			Vector3 dest = transform.position;

			if (touchLastDirection.x<0)
				dest.x -= (transform.position.x-touchOldCameraPosition.x)*1f * touchLastDirection.x;
			else dest.x += (transform.position.x-touchOldCameraPosition.x)*1f * touchLastDirection.x;

			if (touchLastDirection.y<0)
				dest.y -= (transform.position.y-touchOldCameraPosition.y)*1f * touchLastDirection.y;
			else dest.y += (transform.position.y-touchOldCameraPosition.y)*1f * touchLastDirection.y;

			dest = applyBounds(dest);

			TweenParms parms = new TweenParms();
			parms.Prop("position", dest);
			parms.Ease(EaseType.EaseOutCubic);
			HOTween.To(transform, 1.0f, parms);
		}


	}


	/// <summary>
	/// Edge scroll inside a 10-pixel screen margin, moving 0.6 world units per call without
	/// deltaTime scaling, and only away from an unblocked side.
	/// </summary>
	public void controlCameraDesktop() {

		if (isMoving) return;
					
		if (followedUnit!=null) return;


		bool limitExtentLeft = false;
		bool limitExtentRight = false;
		bool limitExtentTop = false;
		bool limitExtentBottom = false;
		
		if (transform.position.x + tkCamera.ScreenExtents.x <= boundsBottomLeft.x) limitExtentLeft = true;
		if (transform.position.x + (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x) >= boundsTopRight.x) limitExtentRight = true;
		
		if (transform.position.y + tkCamera.ScreenExtents.y <= boundsBottomLeft.y) limitExtentBottom = true;
		if (transform.position.y + (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y) >= boundsTopRight.y) limitExtentTop = true;


		float scrollSpeed = 0.6f;
		if (Input.mousePosition.x >= Screen.width-10 && !limitExtentRight) transform.position = new Vector3(transform.position.x+scrollSpeed, transform.position.y, transform.position.z);
		if (Input.mousePosition.x <= 10 && !limitExtentLeft) transform.position = new Vector3(transform.position.x-scrollSpeed, transform.position.y, transform.position.z);
		if (Input.mousePosition.y >= Screen.height-10 && !limitExtentTop) transform.position = new Vector3(transform.position.x, transform.position.y+scrollSpeed, transform.position.z);
		if (Input.mousePosition.y <= 10 && !limitExtentBottom) transform.position = new Vector3(transform.position.x, transform.position.y-scrollSpeed, transform.position.z);
	}

	void FixedUpdate() {
	}

	public void shake() {
		shake(0.3f,0.4f);
	}
	
	/// <summary>
	/// Ignored while a shake is running, so the saved originalPos is not overwritten mid-shake.
	/// </summary>
	public void shake(float duration, float amount) {
		if (isShaking) return;//already shaking
		
		originalPos = transform.localPosition;
		shakeDuration = duration;
		shakeAmount = amount;

		isShaking = true;

	}
	
	public void endShake() {
		shakeDuration = 0f;
		isShaking = false;
		moveTo(originalPos);
	}

	public float getTouchMoveDistance() {
		return touchMoveDistance;
	}

	public void moveToTile(Vector3 dest) {
		moveToTile(dest,false);
	}
	
	public void moveToTile(Vector3 dest, bool animation) {
		moveToTile(dest,animation,0.5f);
	}
	
	/// <summary>
	/// Converts tile coordinates with HexaTransform.tileToViewPort, bounds the result and keeps the
	/// camera's z. The animated path turns input off while moving, and endMoveTotile turns it on
	/// whatever its earlier state.
	/// </summary>
	public void moveToTile(Vector3 dest, bool animation, float time) {
		HOTween.Kill(transform);
		
		Vector3 newPosition = HexaTransform.tileToViewPort(dest);
		newPosition = applyBounds(newPosition);
		newPosition.z = transform.position.z;
		
		if (!animation) {
			transform.position = newPosition;
			return;
		}


		isMoving = true;
		stopControlCamera();
		TweenParms parms = new TweenParms();
		parms.Prop("position", newPosition);
		parms.Ease(EaseType.EaseOutCubic);
		parms.OnComplete(endMoveTotile);
		HOTween.To(transform, time, parms);
	}
	
	public void endMoveTotile() {
		isMoving = false;
		startControlCamera();
	}
	
	public void moveTo(Vector3 pos) {
		moveTo(pos,null, true);
	}

	public void moveTo(Vector3 pos, Action callback) {
		moveTo(pos, callback, true);
	}

	/// <summary>
	/// Kills any tween on the transform first. If the bounded target equals the current position,
	/// the callback runs synchronously; the non-animated path sets the position without calling it.
	/// </summary>
	public void moveTo(Vector3 pos, Action callback, bool animation) {
		Vector3 newPosition = pos;
		newPosition = applyBounds(newPosition);
		newPosition.z = transform.position.z;
		HOTween.Kill(transform);
		
		if (newPosition==transform.position) {

			if (callback!=null)
				callback();

			return;
		}
		if (animation) {
			TweenParms parms = new TweenParms();
			parms.Prop("position", newPosition);
			parms.OnComplete(endMove, new object[] {callback});
			parms.Ease(EaseType.EaseOutCubic);
			HOTween.To(transform, 0.5f, parms);
		} else {
			transform.position = newPosition;
		}
	}

	/// <summary>
	/// The callback travels as the first tween parameter set in moveTo.
	/// </summary>
	public void endMove(TweenEvent e) {

		if (e.parms!=null) {
			Action callback = e.parms[0] as Action;
			if (callback!=null) callback();
		}
	}
	
	/// <summary>
	/// Clamps a camera position so the view stays in bounds. With bounds 0..1000 and extents x=-10,
	/// width=20, pos.x=5 puts the left edge at -5, so c.x becomes 0+10=10. pos.x=995 puts the right
	/// edge at 1005, so c.x becomes 1000-10=990.
	/// </summary>
	public Vector3 applyBounds(Vector3 pos) {
		
		bool limitExtentLeft = false;
		bool limitExtentRight = false;
		bool limitExtentTop = false;
		bool limitExtentBottom = false;
		
		Vector3 c = pos;
		if (c.x + tkCamera.ScreenExtents.x <= boundsBottomLeft.x) limitExtentLeft = true;
		if (c.x + (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x) >= boundsTopRight.x) limitExtentRight = true;
		
		if (c.y + tkCamera.ScreenExtents.y <= boundsBottomLeft.y) limitExtentBottom = true;
		if (c.y + (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y) >= boundsTopRight.y) limitExtentTop = true;
		
		
		// Both edges out means the view is at least as wide as the bounds, so it is centred; the
		// inner checks centre too when pushing off one edge reaches the other.
		if (limitExtentLeft && limitExtentRight) {
			c.x = boundsBottomLeft.x + ((boundsTopRight.x - boundsBottomLeft.x) / 2.0f);
		} else {
			if (limitExtentLeft) {
				c.x = boundsBottomLeft.x + (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x);
				if (c.x + (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x) >= boundsTopRight.x) c.x = boundsBottomLeft.x + ((boundsTopRight.x - boundsBottomLeft.x) / 2.0f);
			}
			if (limitExtentRight) {
				c.x = boundsTopRight.x - (tkCamera.ScreenExtents.width + tkCamera.ScreenExtents.x);
				if (c.x + tkCamera.ScreenExtents.x <= boundsBottomLeft.x) c.x = boundsBottomLeft.x + ((boundsTopRight.x - boundsBottomLeft.x) / 2.0f);
			}
		}
		
		if (limitExtentBottom && limitExtentTop) {
			c.y = boundsBottomLeft.y + ((boundsTopRight.y - boundsBottomLeft.y) / 2.0f);
		} else {
			if (limitExtentBottom) {
				c.y = boundsBottomLeft.y + (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y);
				if (c.y + (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y) >= boundsTopRight.y) c.y = boundsBottomLeft.y + ((boundsTopRight.y - boundsBottomLeft.y) / 2.0f);
			}
			if (limitExtentTop) {
				c.y = boundsTopRight.y - (tkCamera.ScreenExtents.height + tkCamera.ScreenExtents.y);
				if (c.y + tkCamera.ScreenExtents.y <= boundsBottomLeft.y) c.y = boundsBottomLeft.y + ((boundsTopRight.y - boundsBottomLeft.y) / 2.0f);
			}
		}
		
		return c;
	}
	
	/// <summary>
	/// Following also disables drag and edge scroll, since both handlers return early while
	/// followedUnit is set.
	/// </summary>
	public void follow(HexaBattleUnit unit) {
		followedUnit = unit;
	}
	
	public void stopFollow() {
		followedUnit = null;
		// Also resets control state, leaving canControlCamera false until startControlCamera or
		// endMoveTotile.
		stopControlCamera();
	}

	/// <summary>
	/// InitGame shows falling leaves only on Ruin and Castle floors. Battle applies the zoom
	/// multiplier. BattleEnded divides it out at once, for example 0.9 / 0.9 = 1, then refreshes
	/// the camera matrix and the base zoomFactor.
	/// </summary>
	public void setState(WorldMapState.State state) {

		tk2dCamera tk = GetComponent<tk2dCamera>();

		switch (state) {
		case WorldMapState.State.InitGame:
			if (WorldFloorStore.GetInstance().getFloorCurrent().floorType == GameConfig.FloorType.Ruin
			|| WorldFloorStore.GetInstance().getFloorCurrent().floorType == GameConfig.FloorType.Castle) {
				fallingLeaves.SetActive(true);
			} else {
				fallingLeaves.SetActive(false);
			}
			break;
		case WorldMapState.State.PlayerFocus:
			break;
		case WorldMapState.State.Battle:

			toggleMultiplier();
			break;
		case WorldMapState.State.BattleEnded:
			tk.ZoomFactor /= zoomBattle;
			tk.UpdateCameraMatrix();
			zoomFactor = tk.ZoomFactor;
			zoomBattle = 1;
			break;
		default:
			break;
		}
	}
	

	/// <summary>
	/// Battle states need no camera change.
	/// </summary>
	public void setState(BattleState.State state) {

	}
	
	/// <summary>
	/// Rounds x and y to a grid of 1/(pixelsPerMeter times platform scale); z is kept. At 100
	/// pixels per meter, x=0.1234 becomes 0.125 on "2x", 0.12 on "0.5x" and 0.12 otherwise.
	/// </summary>
	public Vector3 SnapToPixel(Vector3 position) {

		float pixelsPerMeters = GetComponent<tk2dCamera>().CameraSettings.orthographicPixelsPerMeter;

		if (tk2dSystem.CurrentPlatform == "2x") {
			float tmpXX = position.x * pixelsPerMeters * 2.0f;
			float tmpYY = position.y * pixelsPerMeters * 2.0f;
			position.x = Mathf.Round(tmpXX) / pixelsPerMeters;
			position.y = Mathf.Round(tmpYY) / pixelsPerMeters;
			position.x /= 2.0f;
			position.y /= 2.0f;
		} else if (tk2dSystem.CurrentPlatform == "0.5x") {
			float tmpXX = position.x * pixelsPerMeters * 0.5f;
			float tmpYY = position.y * pixelsPerMeters * 0.5f;
			position.x = Mathf.Round(tmpXX) / pixelsPerMeters;
			position.y = Mathf.Round(tmpYY) / pixelsPerMeters;
			position.x /= 0.5f;
			position.y /= 0.5f;
		} else {
			position.x = Mathf.Round(position.x * pixelsPerMeters) / pixelsPerMeters;
			position.y = Mathf.Round(position.y * pixelsPerMeters) / pixelsPerMeters;
		}


		return position;
	}

	/// <summary>
	/// True when the point lies in front of the camera and inside the unit viewport rectangle.
	/// </summary>
	public bool viewPoint(Vector3 pt) {
		Camera cam = GetComponent<Camera>();
		Vector3 v = cam.WorldToViewportPoint(pt);
		if (v.z > 0 && new Rect(0, 0, 1, 1).Contains(v)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only the renderers toggle, so the particle systems keep simulating while hidden.
	/// </summary>
	public void disableWeather() {
		rain.renderer.enabled = false;
		snow.renderer.enabled = false;
	}

	public void enableWeather() {
		rain.renderer.enabled = true;
		snow.renderer.enabled = true;
	}

	public void disableNight() {
		renderNight.deactivate();
	}

	public void enableNight() {
		renderNight.activate();
	}

	/// <summary>
	/// With time 0 the value applies at once and the callback is not called. Otherwise any tween on
	/// this component is killed, and a linear tween pushes each step through updateNight.
	/// </summary>
	public void setTweenNight(float nightValue, float time, Action callback) {

		if (time == 0) {
			tweenNight = nightValue;
			updateNight();
			return;
		}
		HOTween.Kill(this);
		TweenParms par = new TweenParms();
		par.Prop("tweenNight",nightValue);
		par.Ease(EaseType.Linear);
		par.OnUpdate(updateNight);
		par.OnComplete(endNight,new object[] { callback });
		HOTween.To(this, time, par);

	}

	private void updateNight() {
		setNight(tweenNight);
	}

	public void endNight(TweenEvent e) {
		
		if (e.parms!=null) {
			Action callback = e.parms[0] as Action;
			if (callback!=null) callback();
		}

	}

	/// <summary>
	/// Equal values return early, so the renderer is touched only on an actual change.
	/// </summary>
	public void setNight(float nightValue) {
		if (nightValue == night) return;
		night = nightValue;

		renderNight.setNight(night);

	}

	/// <summary>
	/// Scales the stored base zoomFactor, not the current zoom, so percent 1 tweens back to the
	/// base.
	/// </summary>
	public void changeZoomFactor(float percent, float time) {

		TweenParms par = new TweenParms();

		tk2dCamera tk = GetComponent<tk2dCamera>();

		par.Prop("ZoomFactor",zoomFactor*percent);
		par.Ease(EaseType.Linear);
		
		HOTween.To(tk, time, par);
	}

	/// <summary>
	/// Alpha resets to 0, then fades to the given alpha; the white tint leaves the sprite's own
	/// colour. The overlay's z is set to zIndex.
	/// </summary>
	public void showBgBlack(float zIndex, float alpha, float time, Action callback) {

		bgBlackIsDisplay = true;
		bgBlack.gameObject.SetActive(true);

		bgBlack.transform.position = new Vector3(bgBlack.transform.position.x,
				bgBlack.transform.position.y,zIndex);

		bgBlack.color = new Color(1,1,1,0);
		TweenParms par = new TweenParms();
		par.Prop("color", new Color(1,1,1,alpha));

		if (callback != null) {
			par.OnComplete(endShowBgBlack,new object[] { callback });
		}

		par.Ease(EaseType.EaseOutExpo);

		HOTween.To(bgBlack, time, par);
	}

	public void endShowBgBlack(TweenEvent e) {
		

		if (e.parms!=null) {
			Action callback = e.parms[0] as Action;
			if (callback!=null) callback();
		}
	}

	public void hideBgBlack(float time, Action callback) {

		bgBlackIsDisplay = false;

		TweenParms par = new TweenParms();
		par.Prop("color", new Color(1,1,1,0));

		if (callback != null) {
			par.OnComplete(endHideBgBlack,new object[] { callback });
		}
		par.Ease(EaseType.Linear);
		
		HOTween.To(bgBlack, time, par);
	}

	/// <summary>
	/// Deactivates the overlay after running the callback.
	/// </summary>
	public void endHideBgBlack(TweenEvent e) {
		

		if (e.parms!=null) {
			Action callback = e.parms[0] as Action;
			if (callback!=null) callback();
		}
		bgBlack.gameObject.SetActive(false);
	}
}
