/*
 * Shows the exhaust state as a gauge. refresh reads the exhaust percentage and modifiers from
 * WorldTime, picks one description line and a colour sprite from the exhaust step, and tweens the
 * fill. At low steps it adds warning loops, which each call kills before deciding again so
 * repeated refreshes do not stack. A nonzero value argument appears as a percentage badge that
 * pops in and later fades out.
 */
using UnityEngine;
using Holoville.HOTween;

public class UIGaugeExhaust : MonoBehaviour
{
    public UISprite gaugeExhaust;
    public GameObject buffContainer;
    public UILabel description;
    public UILabel modifier;

    /// <summary>
    /// Alpha blink loop started when the step is 2 or lower; kept so the next refresh can kill it.
    /// </summary>
    Tweener gaugeTween;

    public virtual void setState(WorldMapState.State state)
    {
        if (!DeviceUtils.isTouch())
            return;

        switch (state)
        {
            case WorldMapState.State.TeamOpen:
            case WorldMapState.State.HireOpen:
            case WorldMapState.State.BlacksmithOpen:
            case WorldMapState.State.MerchantOpen:
                break;

            case WorldMapState.State.TeamClose:
            case WorldMapState.State.HireClose:
            case WorldMapState.State.BlacksmithClose:
            case WorldMapState.State.MerchantClose:
                break;
        }
    }

    public void refresh(float value)
    {
        this.modifier.gameObject.SetActive(false);

        string des = string.Empty;
        int step = WorldTime.GetInstance().getExhaustStep(WorldTime.GetInstance().percentExhaust);

        int accuracyModifier = WorldTime.GetInstance().getExhaustAccuracyModifier();
        int strengthModifier = WorldTime.GetInstance().getExhaustStrengthModifier();
        // This else-if chain adds at most one line. Step 3 takes priority over any modifier, then
        // accuracy, then a negative strength. A positive accuracy gets a plus sign before the
        // formatted text.
        if (step == 3)
        {
            des += "\n" + TextManager.GetText("ui_exhaust_no_malus");
        }
        else if (accuracyModifier > 0)
        {
            des += "\n+" + StringUtils.Format(TextManager.GetText("ui_exhaust_accuracy"), accuracyModifier);
        }
        else if (accuracyModifier < 0)
        {
            des += "\n" + StringUtils.Format(TextManager.GetText("ui_exhaust_accuracy"), accuracyModifier);
        }
        else if (strengthModifier < 0)
        {
            des += "\n" + StringUtils.Format(TextManager.GetText("ui_exhaust_strenght"), strengthModifier);
        }

        // Substring(1) drops the newline that starts every added line.
        this.description.text = des.Substring(1);

        // Steps 1 to 4 run from red to green; any other step keeps the previous sprite.
        switch (step)
        {
            case 1:
                this.gaugeExhaust.spriteName = "jauge_red";
                break;
            case 2:
                this.gaugeExhaust.spriteName = "jauge_orange";
                break;
            case 3:
                this.gaugeExhaust.spriteName = "jauge_yellow";
                break;
            case 4:
                this.gaugeExhaust.spriteName = "jauge_green";
                break;
        }

        // set value
        TweenParms parms = new TweenParms();
        // percentExhaust is divided by 100 to give the sprite's fill amount, reached linearly over
        // half a second.
        parms.Prop("fillAmount", WorldTime.GetInstance().percentExhaust / 100);
        parms.Ease(EaseType.Linear);
        HOTween.To(gaugeExhaust, 0.5f, parms);

        // Stops a scale pulse left by an earlier call and restores normal size before the checks
        // below.
        HOTween.Kill(this.transform);
        this.transform.localScale = Vector3.one;

        // Alpha is set back to 1 because the blink may have been killed halfway, at 0.5 or
        // between.
        if (gaugeTween != null)
            gaugeTween.Kill();
        gaugeExhaust.alpha = 1;

        if (step <= 2)
        {
            TweenParms parmsW = new TweenParms();
            parmsW.Loops(-1, LoopType.Yoyo);
            parmsW.Prop("alpha", 0.5f);
            parmsW.Ease(EaseType.EaseOutSine);
            gaugeTween = HOTween.To(gaugeExhaust, 0.1f, parmsW);
        }

        // At zero exhaust or below, the whole gauge pulses between scale 1 and 1.05 until a later
        // refresh kills it.
        if (WorldTime.GetInstance().percentExhaust <= 0)
        {
            TweenParms parmsW = new TweenParms();
            parmsW.Loops(-1, LoopType.Yoyo);
            parmsW.Prop("localScale", Vector3.one * 1.05f);
            parmsW.Ease(EaseType.EaseOutSine);
            HOTween.To(this.transform, 0.2f, parmsW);
        }

        // buffMalus
        if (value == 0)
        {
            this.modifier.gameObject.SetActive(false);
            return;
        }

        // A nonzero value is shown as its number plus a percent sign, so 10 becomes "10%".
        this.modifier.gameObject.SetActive(true);
        this.modifier.text = value.ToString() + "%";
        // Starting from zero scale and full alpha lets the badge pop in even if an earlier fade
        // left it invisible.
        this.modifier.transform.localScale = Vector3.zero;

        this.modifier.alpha = 1;

        parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        // After the 0.3 s pop the badge waits 3 s, then fades out over 0.1 s.
        parms.OnComplete(delegate()
        {

            TweenParms parms2 = new TweenParms();
            parms2.Prop("alpha", 0);
            parms2.Delay(3);
            HOTween.To(this.modifier, 0.1f, parms2);
        });
        HOTween.To(this.modifier.transform, 0.3f, parms);
    }
}
