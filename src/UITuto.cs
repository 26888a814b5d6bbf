/*
 * Runs the paged tutorial window as a persistent singleton. show fills steps with pairs of
 * screenshot sprite and text for the world map or the battle, scales the window in, opens page 0
 * and switches the controllers to the tutorial interface. The prev, next and close buttons then
 * call changePage and hide. hide slides the window off screen and calls setOldInterfaces, and the
 * object is deactivated when that tween ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;



public class UITuto : UnitySingletonPersistent<UITuto>
{
	
	public enum TYPE
	{
		WORLDMAP,
		BATTLE
	}

	public UISprite overlay;
	public TYPE currentType;
	public UISprite screenshot;
	public UILabel text;
	
	public UITutoPrev btnPrev;
	public UITutoNext btnNext;
	
	public UILabel counter;
	
	[System.NonSerialized]
	public int currentPage;
	public bool isDisplay =false;
	/// <summary>
	/// Rebuilt by each show call; refreshPage indexes it directly.
	/// </summary>
	[System.NonSerialized]
	public List<UITutoStep> steps = new List<UITutoStep>();
	
	public virtual void Start()
	{
		// Kept hidden until show activates it.
		gameObject.SetActive(false);
	}
	
	public void show(TYPE type)
	{
		isDisplay = true;
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open",gameObject);

		// Cleared first so that repeated show calls don't append a second set of pages.
		steps.Clear();
		
		// The world map gets 6 steps and the battle gets 12.
		if(type==TYPE.WORLDMAP)
		{
			
			steps.Add(new UITutoStep("p0rightW",TextManager.GetText("tuto_worldmap_1")));
			
			
			steps.Add(new UITutoStep("p1rightW",TextManager.GetText("tuto_worldmap_3")));

			
			steps.Add(new UITutoStep("p2leftW",TextManager.GetText("tuto_worldmap_4")));
			steps.Add(new UITutoStep("p2rightW",TextManager.GetText("tuto_worldmap_5")));

			
			steps.Add(new UITutoStep("p3leftW",TextManager.GetText("tuto_worldmap_6")));
			steps.Add(new UITutoStep("p3rightW",TextManager.GetText("tuto_worldmap_7")));
			
		}
		else
		if(type==TYPE.BATTLE)
		{
			steps.Add(new UITutoStep("p0rightB",TextManager.GetText("tuto_battle_1")));
			
			steps.Add(new UITutoStep("p1leftB",TextManager.GetText("tuto_battle_2")));
			steps.Add(new UITutoStep("p1rightB",TextManager.GetText("tuto_battle_3")));
			
			steps.Add(new UITutoStep("p2leftB",TextManager.GetText("tuto_battle_4")));
			steps.Add(new UITutoStep("p2rightB",TextManager.GetText("tuto_battle_5")));
			
			steps.Add(new UITutoStep("p3leftB",TextManager.GetText("tuto_battle_6")));
			
			steps.Add(new UITutoStep("p4leftB",TextManager.GetText("tuto_battle_8")));
			steps.Add(new UITutoStep("p4rightB",TextManager.GetText("tuto_battle_9")));
			
			steps.Add(new UITutoStep("p5rightB",TextManager.GetText("tuto_battle_11")));

			steps.Add(new UITutoStep("p6leftB",TextManager.GetText("tuto_battle_12")));
			steps.Add(new UITutoStep("p6rightB",TextManager.GetText("tuto_battle_13")));

			
			steps.Add(new UITutoStep("p7leftB",TextManager.GetText("tuto_battle_14")));
			
			
		}

		gameObject.SetActive(true);
		
		// Resets the position, because hide leaves the window moved down by one screen height.
		transform.localPosition = Vector3.zero;
		
		transform.localScale =new Vector3(0.5f,0.5f,1);
		
		TweenParms paramsProps2 = new TweenParms();
		paramsProps2.Prop("localScale",Vector3.one);
		paramsProps2.Ease(EaseType.EaseOutBack);
		HOTween.To(transform,  0.25f,paramsProps2);
		
		// Needs at least one step, because refreshPage reads steps[0].
		refreshPage(0);
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameTuto);
	}

	
	public void hide()
	{	
		isDisplay = false;

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close",gameObject);
		
		TweenParms paramsProps = new TweenParms();		
		// Moves the window one screen height below the centre; hideEnd deactivates it once it gets
		// there.
		paramsProps.Prop("localPosition",Vector3.zero-new Vector3(0,Screen.height,0));
		paramsProps.Ease(EaseType.EaseInSine);
		paramsProps.Delay(0.05f);
		paramsProps.OnComplete(hideEnd);
		HOTween.To(transform,  0.21f, paramsProps);
		
		Singleton<ControllersManager>.Instance.setOldInterfaces();
	}
	
	
	public void hideEnd()
	{
		gameObject.SetActive(false);
		
	}
	
	public void refreshPage(int num)
	{
		// num must lie within steps, because the List indexer throws otherwise. Hiding prev on the
		// first page and next on the last keeps changePage in range for the multi-page lists that
		// show builds.
		currentPage = num;
		
		UITutoStep step = steps[num];
		
		if(num==0)
		{
			btnPrev.gameObject.SetActive(false);
			btnNext.gameObject.SetActive(true);
		}
		else
		if(num == steps.Count - 1)
		{
			btnPrev.gameObject.SetActive(true);
			btnNext.gameObject.SetActive(false);
		}
		else
		{
				btnPrev.gameObject.SetActive(true);
				btnNext.gameObject.SetActive(true);
		}
		
		
		if(step.text==string.Empty)
		{
			text.gameObject.SetActive(false);
		}
		else
		{
			text.gameObject.SetActive(true);
		}
		
		if(step.screen==string.Empty)
		{
			screenshot.gameObject.SetActive(false);
		}
		else
		{
			screenshot.gameObject.SetActive(true);
		}
		
		text.text = step.text;
		screenshot.spriteName = step.screen;
		
		
		// Shows a one-based counter; for example, page index 2 of 12 steps reads 3/12.
		counter.text = (num+1).ToString() + "/" + steps.Count.ToString(); 
	}
	
	public void changePage(int inc)
	{
		refreshPage(currentPage+inc);
	}
	
}

/// <summary>
/// Plain pair of a screenshot sprite name and the page text for one tutorial page.
/// </summary>
public class UITutoStep
{
	public string screen;
	public string text;
	
	public UITutoStep(string screen_,string text_)
	{
		screen = screen_;
		text = text_;
	}
	
}
