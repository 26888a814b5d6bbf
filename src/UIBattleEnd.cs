/*
 * Shows the victory or defeat banner. display styles the text and sprite by TYPE and bounces the
 * banner open. 0.25 s plus 1.5 s later the whole object fades out over 0.25 s, and 0.35 s after
 * that the callback runs and the object is deactivated.
 */
using Holoville.HOTween;
using System;
using UnityEngine;

public class UIBattleEnd : MonoBehaviour
{
    public enum TYPE
    {
        VICTORY,
        DEFEAT
    }

    public UISprite banner;

    public UILabel text;

    private Action callbackEnd;

    public void reset()
    {
        HOTween.Kill(base.transform);
        // Cancels pending Invokes so an earlier display's timers cannot hide a new one.
        CancelInvoke();
    }

    private void Awake()
    {
        base.gameObject.SetActive(false);
    }

    public void display(TYPE type, Action callback)
    {
        callbackEnd = callback;
        base.gameObject.SetActive(true);
        switch (type)
        {
            case TYPE.VICTORY:
                text.text = TextManager.GetText("ui_victory");
                text.effectColor = new Color(0.050980393f, 0f, 0.3529412f, 1f);
                banner.spriteName = "victory_banner";
                banner.MakePixelPerfect();
                break;
            case TYPE.DEFEAT:
                text.text = TextManager.GetText("ui_defeat");
                text.effectColor = new Color(0.3529412f, 0.015686275f, 0.007843138f, 1f);
                banner.spriteName = "defeat_banner";
                banner.MakePixelPerfect();
                break;
        }
        // Alpha is restored because an earlier endDisplay faded the object to zero.
        GetComponent<UIWidget>().alpha = 1f;
        banner.transform.localScale = new Vector3(1f, 0f, 1f);
        base.transform.localPosition = new Vector3(0f, 20f, 0f);
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localScale", Vector3.one);
        tweenParms.Ease(EaseType.EaseOutBounce);
        HOTween.To(banner.transform, 0.6f, tweenParms);
        Invoke("delay", 0.25f);
    }

    private void delay()
    {
        Invoke("endDisplay", 1.5f);
    }

    public void endDisplay()
    {
        TweenAlpha.Begin(base.gameObject, 0.25f, 0f);
        Invoke("hide", 0.35f);
    }

    private void hide()
    {
        if (callbackEnd != null)
        {
            callbackEnd();
        }
        base.gameObject.SetActive(false);
    }
}
