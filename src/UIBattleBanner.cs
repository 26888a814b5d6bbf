/*
 * Plays the battle start or turn banner. display resets any running animation, sets the text by
 * TYPE and scales the whole banner in. 0.2 s later endBarre opens the inner bar, and 0.75 s after
 * that endDisplay scales everything out and hides it. The callback runs as the closing tween
 * starts, not when it ends.
 */
using Holoville.HOTween;
using System;
using UnityEngine;

public class UIBattleBanner : MonoBehaviour
{
    public enum TYPE
    {
        BATTLE = 0,
        PLAYER_TURN = 1,
        ENEMY_TURN = 2
    }

    public UISprite barre;

    public UISprite banner;

    public UILabel text;

    private Action callbackEnd;

    public void reset()
    {
        // Kills tweens and pending Invokes, so timers from an earlier display cannot cut a new one
        // short.
        HOTween.Kill(base.transform);
        HOTween.Kill(banner.transform);
        CancelInvoke();
        GetComponent<UIWidget>().alpha = 1f;
        // The inner banner is flattened to zero height so endBarre can grow it open.
        banner.transform.localScale = new Vector3(1f, 0f, 1f);
        base.transform.localScale = Vector3.zero;
        base.transform.localPosition = new Vector3(0f, 90f, 0f);
    }

    private void Awake()
    {
        base.gameObject.SetActive(false);
    }

    public void display(TYPE type, Action callback)
    {
        callbackEnd = callback;
        reset();
        base.gameObject.SetActive(true);
        switch (type)
        {
            case TYPE.BATTLE:
                text.text = TextManager.GetText("ui_battle");
                break;
            case TYPE.PLAYER_TURN:
                text.text = TextManager.GetText("ui_player_turn");
                break;
            case TYPE.ENEMY_TURN:
                text.text = TextManager.GetText("ui_enemy_turn");
                break;
        }
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localScale", Vector3.one);
        tweenParms.Ease(EaseType.EaseOutBack);
        HOTween.To(base.transform, 0.4f, tweenParms);
        Invoke("endBarre", 0.2f);
    }

    private void endBarre()
    {
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localScale", Vector3.one);
        tweenParms.Ease(EaseType.EaseOutSine);
        HOTween.To(banner.transform, 0.25f, tweenParms);
        Invoke("endDisplay", 0.75f);
    }

    public void endDisplay()
    {
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localScale", Vector3.zero);
        tweenParms.Ease(EaseType.EaseInSine);
        tweenParms.OnComplete(hide);
        HOTween.To(base.transform, 0.15f, tweenParms);
        if (callbackEnd != null)
        {
            callbackEnd();
        }
    }

    private void hide()
    {
        base.gameObject.SetActive(false);
    }
}
