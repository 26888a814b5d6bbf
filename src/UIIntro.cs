/*
 * Plays a scripted story introduction over the world map, driven by a queue of step actions that
 * the Next button advances one at a time. setState starts it through a chain of delayed Invoke
 * calls (startIntro, then show, then showEnd); show rebuilds the queue in init, and showEnd runs
 * the first step itself. Each queued step hides the current speaker and, through tween completion
 * callbacks, shows the next speaker and types its line. The typewriter's finish callback calls
 * nextStep, which re-enables the button. Skipping, or reaching the last step, leads to end, which
 * restores the map and music, fades out, then closes the window and starts play.
 */
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

/// <summary>
/// UIIntro
/// </summary>
public class UIIntro : UIWindow
{
    #region variables

    /// <summary>
    /// Static flag that init sets and letsplay clears, so it is true only while an intro run is in
    /// progress.
    /// </summary>
    public static bool isIntroing = false;

    /// <summary>
    /// The three images appear one at a time: img1 at the start, img2 from step4a, img3 from
    /// step6a. The container around them is hidden until step2a fades it in.
    /// </summary>
    public GameObject imgContainer;
    public UISprite img1;
    public UISprite img2;
    public UISprite img3;

    /// <summary>
    /// The narrator is used only by step1 and step1b. The hero and king dialogs take turns and are
    /// shown or hidden by tweening their localScale between zero and one.
    /// </summary>
    public UIDialog dialogNarrator;
    public UIDialog dialogHero;
    public UIDialog dialogKing;

    public Button btnNext;
    public UIButton btnSkip;
    /// <summary>
    /// Gate for onClickNext, kept in step with btnNext.isEnabled: taking a step clears it, and
    /// nextStep sets it again.
    /// </summary>
    public bool canInteract;

    /// <summary>
    /// Queue of intro steps, consumed from the front; its order is fixed by init.
    /// </summary>
    public List<Action> intro = new List<Action>();

    #endregion

    #region init

    /// <summary>
    /// InitGame and EndMap only hide the window. IntroStart starts the music, hides the hero and
    /// the world map UI, and schedules startIntro by name after 1 s, so renaming that method breaks
    /// the Invoke.
    /// </summary>
    public void setState(WorldMapState.State state)
    {
        switch (state)
        {
            case WorldMapState.State.InitGame:
                this.gameObject.SetActive(false);
                break;
            case WorldMapState.State.EndMap:
                this.gameObject.SetActive(false);
                break;
            case WorldMapState.State.IntroStart:
                UnitySingletonPersistent<AudioManager>.Instance.playStandalone("music_credits", this.gameObject);
                WorldMap.GetInstance().hero.gameObject.SetActive(false);
                WorldMapUI.GetInstance().transform.localScale = Vector3.zero;
                Invoke("startIntro", 1.0f);
                break;
        }
    }

    public void startIntro ()
    {
        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameIntroduction);
        // The hero and map UI are hidden here too, so calling startIntro on its own still clears
        // the map from view.
        WorldMap.GetInstance().hero.gameObject.SetActive(false);
        WorldMapUI.GetInstance().transform.localScale = Vector3.zero;

        // From IntroStart to the first step the delays add up to 1 + 0.25 + 0.5 = 1.75 s.
        Invoke("show", 0.25f);
    }

    /// <summary>
    /// Resets the window's transform and rebuilds the queue in init before showEnd runs 0.5 s
    /// later.
    /// </summary>
    public override void show()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        init();

        Invoke("showEnd", 0.5f);
    }

    protected override void showEnd()
    {
        base.showEnd();
        // nextStep must come before onClickNext, because onClickNext does nothing while
        // canInteract is false; this order lets step1 start without a click.
        nextStep();
        onClickNext();
    }

    public void skip()
    {
        // HOTween.Kill with no arguments stops every running tween, so no pending OnComplete chain
        // can fire a later step. The dialogs are then hidden at once because their shrink tweens
        // are gone. The fades that end creates start after the kill, so they still run.
        HOTween.Kill();

        dialogHero.transform.localScale = Vector3.zero;
        dialogKing.transform.localScale = Vector3.zero;

        end();
    }

    /// <summary>
    /// Reached only from the completion of end's image-container fade.
    /// </summary>
    public void letsplay()
    {
        Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.INTRO, null);

        isIntroing = false;
        UnitySingletonPersistent<UIGame>.Instance.play();
    }

    #endregion

    #region steps

    public void onClickNext()
    {
        // Each accepted call consumes one entry. After the 19 entries from init are used up,
        // further clicks do nothing.
        if (canInteract && intro.Count > 0)
        {
            canInteract = false;
            btnNext.isEnabled = false;
            // The action runs before it is removed. Steps that reach nextStepSafe do so only from
            // a later tween callback, by which time this entry is already gone.
            intro[0]();
            intro.RemoveAt(0);
        }
    }

    /// <summary>
    /// Registered as the typewriter's onFinished callback, so the button unlocks only after a line
    /// has finished typing.
    /// </summary>
    public void nextStep()
    {
        canInteract = true;
        btnNext.isEnabled = true;
    }

    /// <summary>
    /// Takes the next step without checking canInteract and without touching the button. step3a
    /// uses it so that step4a follows on its own, and the button stays disabled until step4c's line
    /// finishes.
    /// </summary>
    public void nextStepSafe()
    {
        if (intro.Count > 0)
        {
            intro[0]();
            intro.RemoveAt(0);
        }
    }

    public void init()
    {
        if (ProfileSettings.GetInstance().isFirstTimePlay)
        {
            ProfileSettings.GetInstance().isFirstTimePlay = false;
        }

        // World map music stays off for the whole intro; end turns it back on.
        WorldCamera.GetInstance().stopMusic();

        // Clearing stops a reopened intro from appending to entries left over from an earlier run
        // or a skip.
        intro.Clear();

        // Of these 19 entries, showEnd runs step1 and step3a pulls step4a, so the player presses
        // Next 17 times to reach the end.
        intro.Add(step1);
        intro.Add(step3a);
        intro.Add(step4a);
        intro.Add(step5a);
        intro.Add(step5b);
        intro.Add(step6c);
        intro.Add(step7c);
        intro.Add(step8c);
        intro.Add(step9c);
        intro.Add(step10c);
        intro.Add(step11c);
        intro.Add(step11e);
        intro.Add(step11g);
        intro.Add(step11i);
        intro.Add(step12c);
        intro.Add(step13c);
        intro.Add(step13e);
        intro.Add(step13g);
        intro.Add(step13i);

        isIntroing = true;

        // Everything starts hidden except img1, which is itself inside the hidden container until
        // step2a reveals it.
        imgContainer.transform.localScale = Vector3.zero;

        img1.transform.localScale = Vector3.one;
        img2.transform.localScale = Vector3.zero;
        img3.transform.localScale = Vector3.zero;

        dialogHero.transform.localScale = Vector3.zero;
        dialogKing.transform.localScale = Vector3.zero;
    }

    public void step1()
    {
        gameObject.SetActive(true);

        // The text is emptied first so that no old text shows while the narrator fades in over 1
        // s.
        dialogNarrator.label.text = string.Empty;

        UIWidget dialogNarratorWidget = dialogNarrator.GetComponent<UIWidget>();
        dialogNarratorWidget.alpha = 0;

        TweenParms parms = new TweenParms();
        parms.Prop("alpha", 1f);
        parms.OnComplete(step1b);
        HOTween.To(dialogNarratorWidget, 1, parms);
    }

    public void step1b()
    {
        gameObject.SetActive(true);

        dialogNarrator.label.text = TextManager.GetText("story_intro_1");
        // The narrator's finish callback is step2a, not nextStep, so the first hero line follows
        // without a click.
        dialogNarrator.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(step2a));
        dialogNarrator.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step2a()
    {
        gameObject.SetActive(true);

        // The container fades in over 1 s while step2b runs at once. The hero's 1 s delay in
        // step2b lines its pop up with the end of that fade.
        imgContainer.transform.localScale = Vector3.one;
        imgContainer.transform.localPosition = new Vector3(0, 0, 0);
        UIWidget widget = imgContainer.GetComponent<UIWidget>();
        widget.alpha = 0;

        TweenParms parms = new TweenParms();
        parms.Prop("alpha", 1f);
        HOTween.To(widget, 1, parms);

        dialogHero.transform.localScale = Vector3.one;
        // The dialog ends at scale zero, so the pop in step2b grows from nothing.
        dialogHero.transform.localScale = Vector3.zero;

        step2b();
    }

    public void step2b()
    {
        gameObject.SetActive(true);

        dialogHero.label.text = string.Empty;

        // After a 1 s delay, the hero dialog scales to one over 0.3 s with an EaseOutBack
        // overshoot, and then step2c types the line.
        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Delay(1);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step2c);
        HOTween.To(dialogHero.transform, 0.3f, parms);
    }

    public void step2c()
    {
        dialogHero.label.text = TextManager.GetText("story_intro_2");
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogHero.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step3a()
    {
        // Clearing onFinished first removes the callbacks registered for the previous line, so
        // they do not carry over to the next text on this label.
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(nextStepSafe);
        // Shrinks the hero over 0.2 s, then pulls step4a from the queue without waiting for a
        // click.
        HOTween.To(dialogHero.transform, 0.2f, parms);
    }


    public void step4a()
    {
        img2.transform.localScale = Vector3.one;
        UIWidget widget = img2.GetComponent<UIWidget>();
        widget.alpha = 0;

        // img2 fades in over 1 s after a 1 s delay. img1 is hidden only in step4b, once img2 has
        // reached full alpha.
        TweenParms parms = new TweenParms();
        parms.Prop("alpha", 1f);
        parms.Delay(1);
        parms.OnComplete(step4b);
        HOTween.To(widget, 1, parms);
    }

    public void step4b()
    {
        img1.transform.localScale = Vector3.zero;

        dialogKing.transform.localScale = Vector3.one;
        // Same as in step2a: scale ends at zero, ready for the pop that follows.
        dialogKing.transform.localScale = Vector3.zero;
        dialogKing.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Delay(1);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step4c);
        HOTween.To(dialogKing.transform, 0.3f, parms);
    }

    public void step4c()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_3");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }


    /// <summary>
    /// The king stays on screen; only his text is replaced with the next line.
    /// </summary>
    public void step5a()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();
        dialogKing.label.text = TextManager.GetText("story_intro_5");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step5b()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        // Once the king has shrunk, step6a switches to the third image.
        parms.OnComplete(step6a);
        HOTween.To(dialogKing.transform, 0.2f, parms);
    }

    public void step6a()
    {
        // The switch from img2 to img3 is instant, and the hero appears 2 s later.
        img3.transform.localScale = Vector3.one;
        img2.transform.localScale = Vector3.zero;

        dialogHero.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Delay(2);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step6b);
        HOTween.To(dialogHero.transform, 0.3f, parms);
    }

    public void step6b()
    {
        dialogHero.label.text = TextManager.GetText("story_intro_6");
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogHero.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// From here on, each click runs a step that shrinks the current speaker. Its callback pops the
    /// other speaker, and that step then types a line that ends in nextStep.
    /// </summary>
    public void step6c()
    {
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step7a);
        HOTween.To(dialogHero.transform, 0.2f, parms);
    }

    public void step7a()
    {
        // Unlike step2b, step4b and step6a, these pops from step7a onward have no delay.
        dialogKing.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step7b);
        HOTween.To(dialogKing.transform, 0.3f, parms);
    }

    public void step7b()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_7");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step7c()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step8a);
        HOTween.To(dialogKing.transform, 0.2f, parms);
    }

    public void step8a()
    {
        dialogHero.label.text = string.Empty;


        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step8b);
        HOTween.To(dialogHero.transform, 0.3f, parms);
    }

    public void step8b()
    {
        dialogHero.label.text = TextManager.GetText("story_intro_8");
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogHero.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step8c()
    {
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step9a);
        HOTween.To(dialogHero.transform, 0.2f, parms);
    }

    public void step9a()
    {
        dialogKing.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step9b);
        HOTween.To(dialogKing.transform, 0.3f, parms);
    }

    public void step9b()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_9");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step9c()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step10a);
        HOTween.To(dialogKing.transform, 0.2f, parms);
    }

    public void step10a()
    {
        dialogHero.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step10b);
        HOTween.To(dialogHero.transform, 0.3f, parms);
    }

    public void step10b()
    {
        dialogHero.label.text = TextManager.GetText("story_intro_10");
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogHero.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step10c()
    {
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step11a);
        HOTween.To(dialogHero.transform, 0.2f, parms);
    }

    public void step11a()
    {
        dialogKing.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step11b);
        HOTween.To(dialogKing.transform, 0.3f, parms);
    }

    public void step11b()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_11a");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step11c()
    {
        // The hero dialog is already at scale zero from step10c, so this zero-length tween changes
        // nothing on screen. It only serves to call step11d, which gives the visible king box its
        // next line. step11e, step11g, step13c, step13e and step13g work the same way.
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step11d);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step11d()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_11b");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step11e()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step11f);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step11f()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_11c");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step11g()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step11h);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step11h()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_11d");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ends the run of king lines with a real 0.2 s shrink before the hero's line in step12a.
    /// </summary>
    public void step11i()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step12a);
        HOTween.To(dialogKing.transform, 0.2f, parms);
    }

    public void step12a()
    {
        dialogHero.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step12b);
        HOTween.To(dialogHero.transform, 0.3f, parms);
    }

    public void step12b()
    {
        dialogHero.label.text = TextManager.GetText("story_intro_12");
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogHero.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step12c()
    {
        dialogHero.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(step13a);
        HOTween.To(dialogHero.transform, 0.2f, parms);
    }

    public void step13a()
    {
        dialogKing.label.text = string.Empty;

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.one);
        parms.Ease(EaseType.EaseOutBack);
        parms.OnComplete(step13b);
        HOTween.To(dialogKing.transform, 0.3f, parms);
    }

    public void step13b()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_13a");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step13c()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step13d);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step13d()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_13b");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step13e()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step13f);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step13f()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_13c");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void step13g()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();

        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.OnComplete(step13h);
        HOTween.To(dialogHero.transform, 0, parms);
    }

    public void step13h()
    {
        dialogKing.label.text = TextManager.GetText("story_intro_13d");
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(nextStep));
        dialogKing.label.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// The last queued step. Its shrink completes into end, leaving the queue empty and the Next
    /// button disabled.
    /// </summary>
    public void step13i()
    {
        dialogKing.label.GetComponent<TypewriterEffect>().onFinished.Clear();


        TweenParms parms = new TweenParms();
        parms.Prop("localScale", Vector3.zero);
        parms.Ease(EaseType.EaseOutCirc);
        parms.OnComplete(end);
        HOTween.To(dialogKing.transform, 0.2f, parms);
    }

    /// <summary>
    /// Shared by step13i and skip. It brings back the hero, the map UI and the world music, then
    /// fades the intro out over 0.5 s.
    /// </summary>
    public void end()
    {
        WorldMap.GetInstance().hero.gameObject.SetActive(true);
        WorldMapUI.GetInstance().transform.localScale = Vector3.one;
        UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_credits", this.gameObject);
        WorldCamera.GetInstance().playMusic();

        TweenParms parms;

        UIWidget dialogNarratorWidget = dialogNarrator.GetComponent<UIWidget>();
        parms = new TweenParms();
        parms.Prop("alpha", 0f);
        HOTween.To(dialogNarratorWidget, 0.5f, parms);

        UIWidget imgContainerWidget = imgContainer.GetComponent<UIWidget>();
        parms = new TweenParms();
        parms.Prop("alpha", 0f);
        // Both fades last 0.5 s, so hanging letsplay on the container's fade also waits for the
        // narrator's fade to finish.
        parms.OnComplete(() => { letsplay(); });
        HOTween.To(imgContainerWidget, 0.5f, parms);
    }

    #endregion
}
