/*
 * Runs the defeat screen. show hides the options window and in-game menu, routes controller input
 * to the defeat interface and starts the init coroutine. init reveals the narrator text, then the
 * image and overlay, one frame apart. end fades the image out and then moves the world map to
 * EndGame, and closeEnd does the same.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIGameover : UIWindow
{
    public UISprite overlay;
    public GameObject imgContainer;
    public UISprite img1;
    public UIDialog dialogNarrator;

    public bool canInteract;
	
	public void setState(WorldMapState.State state)
	{
		switch(state)
		{
			case WorldMapState.State.InitGame:
				gameObject.SetActive(false);
			break;
			case WorldMapState.State.EndMap:
				gameObject.SetActive(false);
			break; 
		}
	}

    public override void show()
    {
        UnitySingletonPersistent<UIGame>.Instance.windowOptions.gameObject.SetActive(false);
        UnitySingletonPersistent<UIMenuIngame>.Instance.gameObject.SetActive(false);
        gameObject.SetActive(true);
        transform.localPosition = Vector3.zero;
        StartCoroutine(init());

        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameDefeatEnd);       
    }
    	
    public IEnumerator init()
	{
        dialogNarrator.gameObject.SetActive(false);
        // Each yield return 0 waits one frame, so the narrator, its text and the image appear in
        // separate frames.
        yield return 0;
        gameObject.SetActive(true);
        transform.localPosition = Vector3.zero;
        imgContainer.SetActive(false);
		img1.gameObject.SetActive(false);
		yield return 0;
        dialogNarrator.gameObject.SetActive(true);
		dialogNarrator.label.text = TextManager.GetText("story_ending1_fail");
		// The typewriter restarts so the ending text is typed out from the start each time.
		dialogNarrator.label.GetComponent<TypewriterEffect>().ResetToBeginning();
        yield return 0;

        imgContainer.SetActive(true);
        img1.gameObject.SetActive(true);
		UIWidget widget = imgContainer.GetComponent<UIWidget>();
        // Touch devices show the image at once; others fade it in over 0.5 s.
        if (DeviceUtils.isTouch())
        {
            widget.alpha = 1;
        }
        else
        {
            widget.alpha = 0;
            TweenParms parms = new TweenParms().Prop("alpha", 1f);
            HOTween.To(widget, 0.5f, parms);
        }
        
		overlay.alpha = 0.75f;
		overlay.gameObject.SetActive(true);
	}

    public void closeEnd()
    {
        this.end();
    }

    public void end()
    {
        UIWidget widget = imgContainer.GetComponent<UIWidget>();
        // On touch devices the state change is immediate; elsewhere it waits for the 0.5 s
        // fade-out to finish.
        if (DeviceUtils.isTouch())
        {
            widget.alpha = 0;
            WorldMapState.GetInstance().changeState(WorldMapState.State.EndGame);
        }
        else
        {
            TweenParms parms = new TweenParms().Prop("alpha", 0f).OnComplete(() =>
            {
                WorldMapState.GetInstance().changeState(WorldMapState.State.EndGame);
            });
            HOTween.To(widget, 0.5f, parms); 
        }
    }

}
