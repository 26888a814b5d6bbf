/*
 * Shows a timed speech bubble from the king on the world map. newDay uses the WorldTime day count
 * to decide whether a bubble appears and fills it with a random line from getDialog or with the
 * fail line. It then scales the bubble in and, ten seconds after that tween ends, scales it back
 * out. setState only toggles the object at game start and map end.
 */
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;


public class UIDialogKing : MonoBehaviour
{
	public UISprite sprKing;
	public UISprite sprBulle;
	public UILabel txtKing;
	

	void Start () 
	{
		// Starts collapsed; only the tween in newDay makes the bubble visible.
		transform.localScale = Vector3.zero;
	}
	
	public void setState(WorldMapState.State state)
	{
		switch (state) {
			
		case WorldMapState.State.InitGame:
			
			gameObject.SetActive(true);
			break;

		case WorldMapState.State.EndMap:
			
			gameObject.SetActive(false);
			break;
		}
	}

	public void newDay()
	{
		int day = WorldTime.GetInstance().nbDays;
		string text = getDialog();

		if(day == 17)
		{
			text = TextManager.GetText("king_dialog_fail");
		}

		// The bubble shows on days divisible by 3 and on day 17, and never from day 18 on. For
		// example, day 6 shows a random line, day 7 returns here, day 17 shows the fail line, and
		// day 18 returns at the next check.
		if(day%3!=0 && day!=17)
			return;
		if(day>=18)
			return;
		txtKing.text = text;
		
		transform.localScale = Vector3.zero;
		
		// Stops any running scale tween on this transform so the new one starts from zero.
		HOTween.Kill(transform);
		
		TweenParms paramsProps = new TweenParms();
		paramsProps.Prop("localScale",Vector3.one);
		paramsProps.Ease(EaseType.EaseOutSine);
		paramsProps.OnComplete(delegate(){
			
			Invoke("endDisplay",10);
		});
		HOTween.To(transform,  0.2f,paramsProps);
	}

	void endDisplay()
	{
		TweenParms paramsProps = new TweenParms();
		paramsProps.Prop("localScale",Vector3.zero);
		paramsProps.Ease(EaseType.EaseOutSine);
		HOTween.To(transform,  0.2f,paramsProps);
	}

	public  string getDialog()
	{

		int nbDays = WorldTime.GetInstance().nbDays;
		List<string>	dialogs = new List<string>();
		
		dialogs.Add (TextManager.GetText("king_dialog_1"));
		dialogs.Add (TextManager.GetText("king_dialog_2"));
		dialogs.Add (TextManager.GetText("king_dialog_3"));
		dialogs.Add (TextManager.GetText("king_dialog_4"));
		dialogs.Add (TextManager.GetText("king_dialog_5"));
		dialogs.Add (TextManager.GetText("king_dialog_6"));
		dialogs.Add (TextManager.GetText("king_dialog_7"));
		dialogs.Add (TextManager.GetText("king_dialog_8"));
		dialogs.Add (TextManager.GetText("king_dialog_9"));
		dialogs.Add (TextManager.GetText("king_dialog_10"));
		dialogs.Add (TextManager.GetText("king_dialog_12"));
		// The list holds 17 lines, or 18 once nbDays is above 5.
		if(nbDays > 5)
		{
			dialogs.Add (TextManager.GetText("king_dialog_13"));
		}
		dialogs.Add (TextManager.GetText("king_dialog_14"));
		dialogs.Add (TextManager.GetText("king_dialog_15"));
		dialogs.Add (TextManager.GetText("king_dialog_16"));
		dialogs.Add (TextManager.GetText("king_dialog_17"));
		dialogs.Add (TextManager.GetText("king_dialog_18"));
		dialogs.Add (TextManager.GetText("king_dialog_19"));
		dialogs.Add (TextManager.GetText("king_dialog_20"));

		return dialogs[RandomConfig.Range(0,dialogs.Count)];
	}


}
