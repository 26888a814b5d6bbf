/*
 * Plays the ending screen. On EndStart it opens, hides the options and in-game menu, and resets
 * its images. Once shown, it fades in the picture container and types out a narrator line. Which
 * line and which follow-up image appear depends on whether the day count is within the configured
 * limit. end stops the last image's tween and moves the world map to EndGame.
 */
using Holoville.HOTween;
using UnityEngine;
public class UIEnd : UIWindow
{
	public UISprite overlay;

	public GameObject imgContainer;

	public UISprite img1;

	public UISprite img2;

	public UISprite img3;

	public UIDialog dialogNarrator;

	public Button btnClose;

	public void setState(WorldMapState.State state)
	{
		switch (state)
		{
		case WorldMapState.State.InitGame:
			base.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			base.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndStart:
			this.open();
			break;
		}
	}

	public override void show()
	{
		UnitySingletonPersistent<UIGame>.Instance.windowOptions.gameObject.SetActive(false);
		UnitySingletonPersistent<UIMenuIngame>.Instance.gameObject.SetActive(false);
		// init runs before the base show on touch devices and after it otherwise; either way the
		// widgets are reset before showEnd calls step1.
		if (DeviceUtils.isTouch())
		{
			this.init();
			base.show();
		}
		else
		{
			base.show();
			this.init();
		}
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameVictoryEnd);
	}

	protected override void showEnd()
	{
		base.showEnd();
		// Forces the window active and at the origin before the sequence starts.
		base.gameObject.SetActive(true);
		base.transform.localPosition = Vector3.zero;
		this.step1();
	}

	public void init()
	{
		this.imgContainer.SetActive(false);
		this.img1.gameObject.SetActive(true);
		this.img2.gameObject.SetActive(false);
		this.img3.gameObject.SetActive(false);
		this.dialogNarrator.gameObject.SetActive(false);
		this.overlay.alpha = 0.75f;
		this.overlay.gameObject.SetActive(true);
	}

	public void step1()
	{
		this.imgContainer.SetActive(true);
		this.img1.gameObject.SetActive(true);
		this.dialogNarrator.gameObject.SetActive(true);
		UIWidget component = this.imgContainer.GetComponent<UIWidget>();
		component.alpha = 0f;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("alpha", 1f);
		// The day count is compared as a float: on or under the limit picks the second ending and
		// image 3, and over it picks the first ending and image 2; with a limit of 30, day 30
		// gives the second ending.
		if ((float)WorldTime.GetInstance().nbDays <= WorldConfig.nbDaysToSaveTheKing)
		{
			this.dialogNarrator.label.text = TextManager.GetText("story_ending2");
			// The typewriter restarts from the first character and calls step4 when it finishes.
			this.dialogNarrator.label.GetComponent<TypewriterEffect>().ResetToBeginning();
			this.dialogNarrator.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.step4)));
			tweenParms.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.step3));
		}
		else
		{
			this.dialogNarrator.label.text = TextManager.GetText("story_ending1");
			this.dialogNarrator.label.GetComponent<TypewriterEffect>().ResetToBeginning();
			this.dialogNarrator.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.step4)));
			tweenParms.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.step2));
		}
		HOTween.To(component, 1f, tweenParms);
	}

	public void step2()
	{
		this.img2.gameObject.SetActive(true);
		UIWidget component = this.img2.GetComponent<UIWidget>();
		component.alpha = 0f;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("alpha", 1f);
		// Called when the container fade completes; the image then waits 7 s and fades in over 1
		// s.
		tweenParms.Delay(7f);
		HOTween.To(component, 1f, tweenParms);
	}

	public void step3()
	{
		this.img3.gameObject.SetActive(true);
		UIWidget component = this.img3.GetComponent<UIWidget>();
		component.alpha = 0f;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("alpha", 1f);
		tweenParms.Delay(7f);
		HOTween.To(component, 1f, tweenParms);
	}

	public void step4()
	{
	}

	public void closeEnd()
	{
		this.end();
	}

	/// <summary>
	/// Only img3's tween is killed before the state moves on to EndGame.
	/// </summary>
	public void end()
	{
		UIWidget component = this.img3.GetComponent<UIWidget>();
		HOTween.Kill(component);
		WorldMapState.GetInstance().changeState(WorldMapState.State.EndGame);
	}
}
