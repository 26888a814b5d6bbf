/*
 * Drives the battle tk2d camera: fixed zoom and viewport, following a locked target, drag panning
 * with inertia, tweened recentring and a greyscale fade. Panning only runs when refreshCamera is
 * called, control is enabled and isStatic is false. centerTo and lockCamera turn control off while
 * their HOTween moves run; centerTo turns it back on at the end, but a lock keeps it off until
 * unlockCamera.
 */
using UnityEngine;
using Holoville.HOTween;

public class IsoCamera : Singleton<IsoCamera>
{
	public float speed = 40f;
	public bool isStatic = true;
	private Vector3 offsetScreen = Vector3.zero;
	private tk2dCamera tkCamera;
	private float scaleMultiplier = 0.8f;
	
	public GameObject boundsBottomLeft;
	public GameObject boundsTopRight;
	
	private bool controlCamera = false;
	private bool touchStart = false;
	private Vector3 touchStartTouchPosition;
	private Vector3 touchStartCameraPosition;
	private Vector3 touchStaticStartCameraPosition;
	private Vector3 touchOldCameraPosition;
	private Vector3 touchLastDirection;
	private float touchMoveDistance;
	
	private GameObject lockedTarget;
	
	[System.NonSerialized]
	public float greyScale = 0.0f;
	
	void Awake ()
	{
		tkCamera = GetComponent<tk2dCamera>();
		tkCamera.ZoomFactor = GameConfig.dpiFactor*scaleMultiplier;
		lockedTarget = null;
		updateCameraPos();
	}
	
	void LateUpdate ()
	{	
		updateCameraPos();
		
		// Following happens in LateUpdate, so the target's movement this frame is already applied;
		// the camera keeps its own z.
		if (lockedTarget != null) {
			transform.position = new Vector3(lockedTarget.transform.position.x, lockedTarget.transform.position.y, transform.position.z);
		}
	
	}
	
	private void updateCameraPos ()
	{
		// x and y are then set to fixed values, so the viewport region is always (-32, -64, 1024,
		// 768) whatever the screen size.
		offsetScreen = new Vector3(Screen.width/2 - 512, Screen.height/2 - 384, 0);
		offsetScreen.x = -32;
		offsetScreen.y = -64;
		
		
		tkCamera = GetComponent<tk2dCamera>();
		tkCamera.viewportRegion = new Vector4(offsetScreen.x, offsetScreen.y, 1024.0f, 768.0f);
	}
	
	
	public void refreshCamera ()
	{
		if (!controlCamera || isStatic)
			return;
		
		bool hitBorderBottomLeft = false;
		bool hitBorderTopRight = false;
		
		bool hitBorderTopRightY = false;
		bool hitBorderTopLeftY = false;
		
		// Each flag marks that the visible area's edge has reached or passed the matching bounds
		// object on that axis. The flags only block drags that move further outward.
		if (transform.position.x+tkCamera.ScreenExtents.x <= boundsBottomLeft.transform.position.x)
		{
			hitBorderBottomLeft = true;
		}
		
		if (transform.position.x+tkCamera.ScreenExtents.xMax >= boundsTopRight.transform.position.x)
		{
			hitBorderTopRight = true;
		}
		
		if (transform.position.y+tkCamera.ScreenExtents.y <= boundsBottomLeft.transform.position.y)
		{
			hitBorderTopLeftY = true;
		}
		
		if (transform.position.y+tkCamera.ScreenExtents.yMax >= boundsTopRight.transform.position.y)
		{
			hitBorderTopRightY = true;
		}
		
		if (Singleton<BattleInteraction>.Instance.hasLeftClicDown())
		{
			touchStart = true;
			// Killing tweens on the transform stops any inertia or centring glide, so the drag
			// starts from where the camera is.
			HOTween.Kill(transform);
		}
		if (Singleton<BattleInteraction>.Instance.hasLeftClic() && touchStart)
		{		
			// Vector3.zero marks an unrecorded drag start; the first held frame stores the pointer
			// and camera positions.
			if (touchStartTouchPosition == Vector3.zero) {
				touchStartTouchPosition = Input.mousePosition;
				touchStartCameraPosition = transform.position;
				touchStaticStartCameraPosition =  transform.position;
			}
			
			// The world distance the camera has travelled since the drag began, read through
			// getTouchMoveDistance and reset to 0 on release or disableControl.
			touchMoveDistance = Vector3.Distance(touchStaticStartCameraPosition, transform.position);
			
			Camera cam = GetComponent<Camera>();
			Vector3 touchDelta = cam.ScreenToWorldPoint(Input.mousePosition) - cam.ScreenToWorldPoint(touchStartTouchPosition);
			// Negated so the scene follows the pointer: dragging right by 2 world units moves the
			// camera 2 units left.
			touchDelta *= -1;
			
			Vector3 cameraPos;
			cameraPos.x = touchStartCameraPosition.x + touchDelta.x;
			cameraPos.y = touchStartCameraPosition.y + touchDelta.y;
			
			// At a border the axis stays put and its start points are rebased to the current
			// positions, so dragging back inward moves the camera at once instead of first undoing
			// the blocked distance.
			if(touchDelta.x < 0 && hitBorderBottomLeft || touchDelta.x > 0 && hitBorderTopRight)
			{
				cameraPos.x = transform.position.x;
				
				touchStartTouchPosition.x = Input.mousePosition.x;
				touchStartCameraPosition.x = transform.position.x;
			}
			
			if(touchDelta.y < 0 && hitBorderTopLeftY || touchDelta.y > 0 && hitBorderTopRightY)
			{
				cameraPos.y = transform.position.y;
				touchStartTouchPosition.y = Input.mousePosition.y;
				touchStartCameraPosition.y = transform.position.y;
			}
			
			cameraPos.z = transform.position.z;
			
			// The position before this frame's move; on release, the gap to it is the last step
			// used for inertia.
			touchOldCameraPosition = transform.position;
			
			
			touchLastDirection = touchDelta;
			transform.position = cameraPos;
			
		}
		
		
		if (Singleton<BattleInteraction>.Instance.hasLeftClicUp() && touchStart)
		{
			touchStartTouchPosition = Vector3.zero;
			touchStartCameraPosition = Vector3.zero;
			touchStaticStartCameraPosition = Vector3.zero;
			touchStart = false;
			touchMoveDistance = 0;
			
			// Inertia runs only on touch devices. Each axis adds the last frame's step times the
			// size of the last drag delta; for example, a step of -0.5 with a delta of -3 moves
			// the camera a further 1.5 left.
			if (DeviceUtils.isTouch()) {
				
				Vector3 newPosition = transform.position;
				
				if(touchLastDirection.x < 0)
					newPosition.x -= (transform.position.x - touchOldCameraPosition.x)*1f*touchLastDirection.x;
				else
					newPosition.x += (transform.position.x - touchOldCameraPosition.x)*1f*touchLastDirection.x;
				
				if(touchLastDirection.y < 0)
					newPosition.y -= (transform.position.y - touchOldCameraPosition.y)*1f*touchLastDirection.y;
				else
					newPosition.y += (transform.position.y - touchOldCameraPosition.y)*1f*touchLastDirection.y;
				
				// The glide target is clamped so the visible edges end exactly on the bounds
				// objects, then reached over one second with a cubic ease-out.
				if (newPosition.x+tkCamera.ScreenExtents.x <= boundsBottomLeft.transform.position.x)
				{
					newPosition.x = boundsBottomLeft.transform.position.x-tkCamera.ScreenExtents.x;
				}
				
				if (newPosition.x+tkCamera.ScreenExtents.xMax >= boundsTopRight.transform.position.x)
				{
					newPosition.x = boundsTopRight.transform.position.x-tkCamera.ScreenExtents.xMax;
				}
				
				if (newPosition.y+tkCamera.ScreenExtents.y <= boundsBottomLeft.transform.position.y)
				{
					newPosition.y = boundsBottomLeft.transform.position.y-tkCamera.ScreenExtents.y;
				}
				
				if (newPosition.y+tkCamera.ScreenExtents.yMax >= boundsTopRight.transform.position.y)
				{
					newPosition.y = boundsTopRight.transform.position.y-tkCamera.ScreenExtents.yMax;
				}
				
				TweenParms parms = new TweenParms().Prop("position", newPosition).Ease(EaseType.EaseOutCubic);
				HOTween.To(transform, 1.0f, parms);
			}
		}
		
		
	}
	
	public void centerTo (GameObject go) {
		centerTo(go, 1f);
	}
	
	public void centerTo (GameObject go, float time) {
		
		// When the camera is already centred on x and y this returns early and leaves control as
		// it was, since no tween would fire endCenterTo.
		if (go.transform.position.x == transform.position.x && go.transform.position.y == transform.position.y) {
			return;
		}
		
		disableControl(true);
		Vector3 newPosition = go.transform.position;
		newPosition.z = transform.position.z;
		TweenParms parms = new TweenParms().Prop("position", newPosition).Ease(EaseType.EaseOutSine).OnComplete(endCenterTo);
		HOTween.To(transform, time, parms);
	}
	
	private void endCenterTo() {
		enableControl(true);
	}
	
	public void lockCamera (GameObject target, float time) {
		lockCamera(target, time, null);
	}
	
	public void lockCamera (GameObject target, float time, System.Action callback) {
		
		disableControl(true);
		Vector3 newPosition = target.transform.position;
		newPosition.z = transform.position.z;
		TweenParms parms = new TweenParms().Prop("position", newPosition).Ease(EaseType.EaseOutSine).OnComplete(endLockCamera, new object[]{target, callback});
		HOTween.To(transform, time, parms);
	}
	
	public void lockCameraPoint (Vector3 target, float time) {
		lockCameraPoint(target, time, null);
	}
	
	public void lockCameraPoint (Vector3 target, float time, System.Action callback) {
		
		disableControl(true);
		Vector3 newPosition = target;
		newPosition.z = transform.position.z;
		// A null target means no follow begins, though a target locked earlier stays followed.
		TweenParms parms = new TweenParms().Prop("position", newPosition).Ease(EaseType.EaseOutSine).OnComplete(endLockCamera, new object[]{null, callback});
		HOTween.To(transform, time, parms);
	}
	
	private void endLockCamera (TweenEvent e) {
		
		// Control stays disabled after a lock; only unlockCamera turns it back on and drops the
		// follow target.
		if (e.parms != null) {
			GameObject go = ((object[])e.parms)[0] as GameObject;
			
			if (go != null) {
				lockedTarget = go;
			}
			
			System.Action callback = ((object[])e.parms)[1] as System.Action;
			
			if (callback != null)
				callback();
		}
		
	}
	
	
	public void unlockCamera ()
	{
		enableControl(true);
		lockedTarget = null;
	}
	
	
	public float getTouchMoveDistance ()
	{
		return touchMoveDistance;
	}
	
	public void enableControl (bool control)
	{
		controlCamera = true;
	}
	
	public void disableControl (bool control)
	{
		controlCamera = false;
		
		touchStartTouchPosition = Vector3.zero;
		touchStartCameraPosition = Vector3.zero;
		touchStart = false;
		touchMoveDistance = 0;
	}
	
	
	
	
	public void activeGreyScale (float time)
	{
		// Tweens greyScale linearly to 1 and pushes each step into the colour correction; nothing
		// here tweens it back.
		TweenParms parms = new TweenParms().Prop("greyScale", 1f).Ease(EaseType.Linear).OnUpdate(updateGreyScale);
		HOTween.To(this, time, parms);
	}
	
	private void updateGreyScale()
	{
		setGreyScale(greyScale);
	}
	
	private void setGreyScale (float greyscaleValue) {
		ColorCorrectionCurves colorCorrection = GetComponent<ColorCorrectionCurves>();
		
		// Saturation is the inverse of greyScale, so 0.25 gives 0.75; UpdateParameters applies the
		// change.
		colorCorrection.saturation = Mathf.Lerp(1.0f, 0.0f, greyscaleValue);
		
		colorCorrection.UpdateParameters();
	}
}
