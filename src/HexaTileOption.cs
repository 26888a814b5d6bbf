/*
 * Pops up a panel of up to four option buttons at a tile. displayOptions stores the config and
 * shrinks the panel to zero. showOptions then moves it to the configured position, sets each
 * button's type and callback, and grows it back to full scale. hideOptions shrinks it and, once
 * hidden, deactivates it and runs an optional callback; isDisplay tracks whether the panel is up.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class HexaTileOption : HexaBattleSprite
{
	public HexaTileOptionBtn 			btn1;
	public HexaTileOptionBtn 			btn2;
	public HexaTileOptionBtn 			btn3; 
	public HexaTileOptionBtn 			btn4;
	
	public HexaTileOptionConfig			tileOptionConfig;
	
	public bool								isHover;
	public bool 							isDisplay;
	
	#region init

	public override void Start()
    {
        base.Start();
        // Starts at zero scale and inactive, so the first display grows it from nothing.
        transform.localScale			= new Vector3(0, 0, 0);
		gameObject.SetActive(false);
    }
	
	#endregion
	
	#region update

    public override void Update()
    {
        if (!BattleInteraction.Instance.hasLeftClicUp())		{return;}

        if (!isDisplay)	 					{return;}
        if (UICamera.hoveredObject)			{return;}
		
		if (isHover)						{return;}
    }
	
	/// <summary>
	/// Any battle state change hides the options; the state value itself is not read.
	/// </summary>
	public void setState(BattleState.State state)
	{
		hideOptions();
	}
	#endregion
	
	#region display
			
	public void		displayOptions(HexaTileOptionConfig config)
	{
		// Killing tweens first stops a running hide from completing and deactivating the panel
		// after this display.
		HOTween.Kill(transform);
        gameObject.SetActive(true);
		isDisplay						= true;
		tileOptionConfig				= config;
		
        if (gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			
			TweenParms parms			= new TweenParms();
			parms.Prop("localScale", new Vector3(0, 0, 0));
			parms.Ease(EaseType.EaseInSine);
			parms.OnComplete(showOptions);
			HOTween.To (transform, 0.1f, parms);
        }
		else
		{
			gameObject.SetActive(true);
			showOptions();
		}
	}
	
	private void showOptions()
	{
		teleport(tileOptionConfig.position);
		updateEvent();
		
		TweenParms parms			= new TweenParms();
		parms.Prop("localScale", 	new Vector3(1, 1, 1));
		parms.Ease(EaseType.EaseInSine);
		HOTween.To (transform, 0.1f, parms);
	}
	
	private void updateEvent()
	{
		btn1.gameObject.SetActive(false);
		btn2.gameObject.SetActive(false);
		btn3.gameObject.SetActive(false);
		btn4.gameObject.SetActive(false);
		
		// Buttons are revealed in order until nbBtns is reached: 2 shows btn1 and btn2, and any
		// value other than 0 through 3 shows all four.
		if (tileOptionConfig.nbBtns == 0)
		{
			return;
		}

		btn1.reset();
		btn1.gameObject.SetActive(true);
		btn1.setType(tileOptionConfig.typeBtn1);
		btn1.callback			= tileOptionConfig.callbackBtn1;
		if (tileOptionConfig.nbBtns == 1)		{return;}
		
		btn2.reset();
		btn2.gameObject.SetActive(true);
		btn2.setType(tileOptionConfig.typeBtn2);
		btn2.callback			= tileOptionConfig.callbackBtn2;
		if (tileOptionConfig.nbBtns == 2)		{return;}
		
		btn3.reset();
		btn3.gameObject.SetActive(true);
		btn3.setType(tileOptionConfig.typeBtn3);
		btn3.callback			= tileOptionConfig.callbackBtn3;
		if (tileOptionConfig.nbBtns == 3)		{return;}
		
		btn4.reset();
		btn4.gameObject.SetActive(true);
		btn4.setType(tileOptionConfig.typeBtn4);
		btn4.callback			= tileOptionConfig.callbackBtn4;
	}
	
	public void		hideOptions()									{hideOptions(null);}
	public void		hideOptions(Action callBackHide)
	{
		TweenParms parms			= new TweenParms();
		parms.Prop("localScale", 	new Vector3(0, 0, 0));
		parms.Ease(EaseType.EaseInSine);
		// The optional callback travels in the tween's parameters and is read back as e.parms[0]
		// when the shrink ends.
		parms.OnComplete(endHideOptions, callBackHide);
		HOTween.To (transform, 0.05f, parms);
	}
	
	private void endHideOptions(TweenEvent e)
	{
		isHover						= false;
        gameObject.SetActive(false);
		isDisplay					= false;
		
		if (e.parms != null)
		{
			Action callBack			= e.parms[0] as Action;
			if (callBack != null)	{callBack();}
		}
	}
	
	#endregion
	
	#region updateZSorting
	
	public override void updateZSorting()
	{
		// Forces z to 0 while keeping x and y.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
	
	#endregion
}
