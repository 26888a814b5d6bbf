/*
 * A skill name and description window that pops in by scale. isDisplay guards show and hide, so
 * repeated calls do not restart tweens. hide only scales the window to zero and leaves it active;
 * endHide deactivates it.
 */
using Holoville.HOTween;
using UnityEngine;

public class WindowSkill : MonoBehaviour
{
    public UILabel skillName;

    public UILabel skillDescription;

    public bool isDisplay;

    private void Awake()
    {
        base.transform.localScale = Vector3.zero;
    }

    public void initUI()
    {
        base.transform.localScale = Vector3.zero;
        base.gameObject.SetActive(false);
        isDisplay = false;
    }

    public void show()
    {
        if (!isDisplay)
        {
            base.gameObject.SetActive(true);
            // Any running scale tween is killed, so showing during a hide does not fight the
            // shrinking tween.
            HOTween.Kill(base.transform);
            Vector3 localScale = Vector3.one;
            TweenParms tweenParms = new TweenParms();
            tweenParms.Prop("localScale", localScale);
            tweenParms.Ease(EaseType.EaseOutBack);
            HOTween.To(base.transform, 0.2f, tweenParms);
            isDisplay = true;
        }
    }

    public void hide()
    {
        if (isDisplay)
        {
            HOTween.Kill(base.transform);
            Vector3 localScale = Vector3.zero;
            TweenParms tweenParms = new TweenParms();
            tweenParms.Prop("localScale", localScale);
            tweenParms.Ease(EaseType.EaseOutCirc);
            HOTween.To(base.transform, 0.1f, tweenParms);
            isDisplay = false;
        }
    }

    public void endHide()
    {
        base.gameObject.SetActive(false);
    }
}
