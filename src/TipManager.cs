/*
 * Shows one tip at a time in one of four corner panels that slide in and out with a TweenPosition.
 * Messages set show flags, and Update turns a set flag into a tip when its check still passes;
 * generic tips come on a repeating timer after game start. DisplayTip claims the display through
 * inTween. The slide-in's finish arms a close timer and a wait for hideTip, and the slide-out's
 * finish frees the display. Each one-off tip field is nulled once shown, so it appears at most
 * once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TipManager : MonoBehaviour 
{
    /// <summary>
    /// Generic tips drawn at random by RandomTip; an entry is nulled once drawn.
    /// </summary>
    public TipData[] genericTips = null;
    /// <summary>
    /// One-off tips; each is set to null once shown, which also stops later checks for it.
    /// </summary>
    public TipData lowGold = null;
    public TipData lowMana = null;
    public TipData spinWheel = null;
    public TipData speedChange = null;
    /// <summary>
    /// Seconds from game start to the first generic tip and between later ones, e.g. 30 gives tips
    /// near 30, 60 and 90 seconds.
    /// </summary>
    public float genericTipDelay = 30f;
    public TweenPosition rightTopTween = null;
    public TweenPosition rightBottomTween = null;
    public TweenPosition leftTopTween = null;
    public TweenPosition leftBottomTween = null;

    /// <summary>
    /// Filled in SetupTipDisplayers from the UILabel under each corner's tween.
    /// </summary>
    private UILabel rightTopLabel = null;
    private UILabel rightBottomLabel = null;
    private UILabel leftTopLabel = null;
    private UILabel leftBottomLabel = null;
    private bool showLowGold = false;
    private bool showLowMana = false;
    private bool showSpinWheel = false;
    private bool showSpeedChange = false;
    /// <summary>
    /// Set by a click on a tip, the display timer or level end; WaitToCloseTip polls it to start
    /// the slide-out.
    /// </summary>
    private bool hideTip = false;
    /// <summary>
    /// True from DisplayTip until the slide-out finishes; while set, Update and every Show method
    /// return early, so only one tip shows at a time.
    /// </summary>
    private bool inTween = false;
    private TweenPosition currentTween = null;
    private TipData currentTip = null;
    /// <summary>
    /// Kept as fields so the same instances can be removed from a tween's finish list.
    /// </summary>
    private EventDelegate closeDelegate = null;
    private EventDelegate finishDelegate = null;
    private bool gameStarted = false;
    private bool screenResized = false;
    private int tipWidth = 0;
    
    void Awake() 
    {
        this.SetupTipDisplayers();
        this.SetupDelegates();
        this.SetupListeners();
        
        // Tutorial levels drop the spin-wheel tip, so OnShowPopup ignores popups there.
        if (GameManager.Instance.IsTutorialLevel) 
            this.spinWheel = null;
    }

    void SetupListeners() 
    {
        Messenger<int>.AddListener("GoldChanged", OnGoldChanged);
        Messenger<int>.AddListener("ManaChanged", OnManaChanged);
        Messenger<GameObject>.AddListener("ShowPopup", OnShowPopup);
        Messenger<GameObject>.AddListener("HidePopup", OnHidePopup);
        Messenger.AddListener("OnGameStart", OnGameStart);
        Messenger.AddListener("GameSpeedIncrease", OnSpeedChanged);
        Messenger.AddListener("GameSpeedIncrease", OnSpeedChanged);
        Messenger.AddListener("LevelFinished", OnLevelFinished);
        UICamera.onScreenResize += OnScreenResize;
    }

    void OnDestroy() 
    {
        Messenger<int>.RemoveListener("GoldChanged", OnGoldChanged);
        Messenger<int>.RemoveListener("ManaChanged", OnManaChanged);
        Messenger<GameObject>.RemoveListener("ShowPopup", OnShowPopup);
        Messenger<GameObject>.RemoveListener("HidePopup", OnHidePopup);
        Messenger.RemoveListener("OnGameStart", OnGameStart);
        Messenger.RemoveListener("GameSpeedIncrease", OnSpeedChanged);
        Messenger.RemoveListener("GameSpeedIncrease", OnSpeedChanged);
        Messenger.RemoveListener("LevelFinished", OnLevelFinished);
        UICamera.onScreenResize -= OnScreenResize;
    }

    void SetupTipDisplayers() 
    {
        this.rightTopLabel = this.rightTopTween.GetComponentInChildren<UILabel>();
        Collider collider = this.rightTopTween.GetComponentInChildren<Collider>();
        // UIEventListener.Get returns the collider object's listener, adding one if needed; a
        // click on any tip asks to close it.
        UIEventListener.Get(collider.gameObject).onClick += this.OnClick;
        this.rightBottomLabel = this.rightBottomTween.GetComponentInChildren<UILabel>();
        collider = this.rightBottomTween.GetComponentInChildren<Collider>();
        UIEventListener.Get(collider.gameObject).onClick += this.OnClick;
        this.leftTopLabel = this.leftTopTween.GetComponentInChildren<UILabel>();
        collider = this.leftTopTween.GetComponentInChildren<Collider>();
        UIEventListener.Get(collider.gameObject).onClick += this.OnClick;
        this.leftBottomLabel = this.leftBottomTween.GetComponentInChildren<UILabel>();
        collider = this.leftBottomTween.GetComponentInChildren<Collider>();
        UIEventListener.Get(collider.gameObject).onClick += this.OnClick;
        // Only the left-bottom collider, the last one fetched, sets tipWidth, floored to whole
        // units.
        this.tipWidth = Mathf.FloorToInt(collider.bounds.size.x);
    }

    void OnClick(GameObject clickee) 
    {
        this.hideTip = true;
    }

    void SetupDelegates() 
    {
        this.closeDelegate = new EventDelegate(this.CloseTween);
        this.finishDelegate = new EventDelegate(this.FinishedTween);
    }

    void OnGameStart() 
    {
        this.gameStarted = true;
        // The speed-change tip becomes due three seconds after start; generic tips then start on
        // their repeating timer.
        Invoke("OnShowSpeed", 3.0f);
        InvokeRepeating("RandomTip", this.genericTipDelay, this.genericTipDelay);
    }

    void OnLevelFinished() 
    {
        this.gameStarted = false;
        this.hideTip = true;
        // Setting inTween blocks DisplayTip while the open tip closes, and turning Update off keeps
        // any new tip from opening after the level ends.
        this.inTween = true;
        this.enabled = false;
    }

    void OnShowSpeed() 
    {
        this.showSpeedChange = true;
    }

    bool NeedToShowSpeedChange() 
    {
        return GameManager.Instance.ShouldShowTips;
    }

    void ShowSpeedChange() 
    {
        if (this.inTween == true)
            return;

        // The show flag stays set when DisplayTip refuses, so Update tries again on a later frame.
        if (this.DisplayTip(this.speedChange) == true) 
        {
            this.speedChange = null;
            this.showSpeedChange = false;
        }
    }

    void OnSpeedChanged() 
    {
        // A speed increase drops the speed-change tip for good, whether or not it has shown.
        this.showSpeedChange = false;
        this.speedChange = null;
    }

    void OnGoldChanged(int amount) 
    {
        // A null lowGold means the tip has already shown, so further gold changes start no check.
        if (this.lowGold == null)
            return;

        this.StartCoroutine(this.CheckLowGold());
    }

    IEnumerator CheckLowGold() 
    {
        // Waiting one frame makes the check read SceneManager's gold after the frame in which
        // GoldChanged arrived.
        yield return null;

        this.showLowGold = this.NeedToShowLowGold();
    }

    bool NeedToShowLowGold() 
    {
        // Low gold is under half remaining: 0.4 qualifies, 0.5 does not.
        return GameManager.Instance.ShouldShowTips && SceneManager.Instance.GoldPercentRemaining < 0.5f;
    }

    void ShowLowGold() 
    {
        if (this.inTween == true)
            return;

        if (this.DisplayTip(this.lowGold) == true) 
        {
            this.lowGold = null;
            this.showLowGold = false;
        }
    }

    void OnManaChanged(int amount) 
    {
        if (this.lowMana == null)
            return;

        this.StartCoroutine(this.CheckLowMana());
    }


    IEnumerator CheckLowMana() 
    {
        yield return null;

        this.showLowMana = this.NeedToShowLowMana();
    }

    bool NeedToShowLowMana() 
    {
        // Low mana is under 50: 49 qualifies, 50 does not. Update re-checks this before showing,
        // so the tip waits while mana is back at 50 or more.
        return GameManager.Instance.ShouldShowTips && SceneManager.Instance.ManaAmount < 50;
    }

    void ShowLowMana() 
    {
        if (this.inTween == true)
            return;

        if (this.DisplayTip(this.lowMana) == true) 
        {
            this.lowMana = null;
            this.showLowMana = false;
        }
    }

    void OnShowPopup(GameObject dummy) 
    {
        // Any popup makes the spin-wheel tip due, unless it has already shown or was dropped for a
        // tutorial.
        if (this.spinWheel == null)
            return;

        this.showSpinWheel = true;
    }

    bool NeedToShowSpinWheel() 
    {
        return GameManager.Instance.ShouldShowTips ;
    }

    void ShowSpinWheel() 
    {
        if (this.inTween == true)
            return;
        
        if (this.DisplayTip(this.spinWheel) == true) 
        {
            this.spinWheel = null;
            this.showSpinWheel = false;
        }
    }

    void OnHidePopup(GameObject dummy) 
    {
        // Closing the popup cancels a spin-wheel tip that has not shown yet.
        this.showSpinWheel = false;
    }

    void Update() 
    {
        if (this.inTween)
            return;
        
        // Checks run in this order each frame; once one tip starts, inTween makes the later Show
        // methods return, so at most one tip starts per frame.
        if (this.showLowGold && this.NeedToShowLowGold())
            this.ShowLowGold();

        if (this.showLowMana && this.NeedToShowLowMana())
            this.ShowLowMana();

        if (this.showSpinWheel && this.NeedToShowSpinWheel()) 
            this.ShowSpinWheel();

        if (this.showSpeedChange && this.NeedToShowSpeedChange())
            this.ShowSpeedChange();
    }

    void RandomTip() 
    {
        // Skipped before game start, after level end or with tips off; the repeating timer keeps
        // firing regardless.
        if (this.gameStarted == false || !GameManager.Instance.ShouldShowTips)
            return;

        int index = UnityEngine.Random.Range(0, this.genericTips.Length);
        this.DisplayTip(this.genericTips[index]);
        // The drawn entry is nulled even when DisplayTip refused it, so each slot is offered once;
        // a later draw of a null slot shows nothing.
        this.genericTips[index] = null;
    }

    bool DisplayTip(TipData tip) 
    {
        if (tip == null)
            return false;

        if (this.inTween == true)
            return false;

        // Claiming the display before setup keeps every other Show call out until FinishedTween.
        this.inTween = true;
        this.currentTip = tip;
        this.SetupTipDisplay(tip.alignment);
        this.PlayTween();
        this.screenResized = false;

        return true;
    }

    void SetupTipDisplay(TipAlignment alignment) 
    {
        UILabel label;
        switch(alignment) 
        {
        case TipAlignment.BottomLeft:
            this.currentTween = this.leftBottomTween;
            label = this.leftBottomLabel;
            break;
        case TipAlignment.BottomRight:
            this.currentTween = this.rightBottomTween;
            label = this.rightBottomLabel;
            break;
        case TipAlignment.TopLeft:
            this.currentTween = this.leftTopTween;
            label = this.leftTopLabel;
            break;
        case TipAlignment.TopRight:
            this.currentTween = this.rightTopTween;
            label = this.rightTopLabel;
            break;
        case TipAlignment.RandomAlign:
            // Only the four corners have a display, so any other pick (RandomAlign too) recurses
            // and picks again.
            TipAlignment newAlignment = MelreRex.Utils.GetRandomEnum<TipAlignment>();
            bool corner = newAlignment == TipAlignment.TopLeft || newAlignment == TipAlignment.TopRight || newAlignment == TipAlignment.BottomLeft || newAlignment == TipAlignment.BottomRight;
            this.SetupTipDisplay(corner ? newAlignment : TipAlignment.RandomAlign);
            return;
        // Unknown alignments log an error and fall back to the top-left display.
        default:
            Debug.LogError("Unknown alignment: " + alignment);
            this.currentTween = this.leftTopTween;
            label = this.leftTopLabel;
            break;
        }

        label.text = " ";

        label.text = this.currentTip.tip;
    }

    void SetTweenFromTo(TweenPosition tween) 
    {
        SetTweenFromPosition(tween);
        SetTweenToPosition(tween);
    }

    void PlayTween() 
    {
        // closeDelegate fires when the slide-in ends. Clearing hideTip drops the request left over
        // from the previous tip's close, which would otherwise close this tip at once.
        this.currentTween.SetOnFinished(this.closeDelegate);
        this.hideTip = false;
        this.currentTween.PlayForward();
    }

    void CloseTween() 
    {
        // Runs at the end of the slide-in. The finish callback becomes FinishedTween so that the
        // slide-out's end frees the display, then the display timer and the hideTip wait begin.
        this.currentTween.RemoveOnFinished(this.closeDelegate);
        this.currentTween.SetOnFinished(this.finishDelegate);
        // Example: a displayTime of 5 asks to close five seconds after the tip is fully in, unless
        // a click comes sooner.
        Invoke("CloseTipTimer", this.currentTip.displayTime);
        this.StartCoroutine(this.WaitToCloseTip());
    }

    void CloseTipTimer() 
    {
        this.hideTip = true;
    }

    IEnumerator WaitToCloseTip() 
    {
        while (this.hideTip == false) 
            yield return null;
        this.PlayClose();
    }

    void PlayClose() 
    {
        // A tip closed early drops its pending timer, so the timer cannot close the next tip.
        CancelInvoke("CloseTipTimer");
        this.currentTween.PlayReverse();
    }

    void FinishedTween() 
    {
        // Clearing inTween only here, after the slide-out, keeps new tips out until the panel is
        // fully back.
        this.currentTween.RemoveOnFinished(this.finishDelegate);
        this.currentTween = null;
        this.currentTip = null;
        this.inTween = false;
    }

    int FindMaxWidthWithPivot(TweenPosition tween) 
    {
        
        // Example with a 1024-wide screen and tipWidth 200: 513 on the right, -(513 + 200) = -713
        // on the left.
        float halfWidth = (Screen.width / 2.0f) + 1.0f;
        int x = (int)halfWidth;
        Debug.Log("FindMaxWidthWithPivot: x = " + x);
        if (tween == this.leftBottomTween || tween == this.leftTopTween) 
            x = -(x+this.tipWidth);

        Debug.Log("FindMaxWidthWithPivot: x = " + x);

        return x;
    }

    int FindMinWidthWithPivot(TweenPosition tween) 
    {
        
        // Example with a 1024-wide screen and tipWidth 200: 512 + 1 - 220 = 293 on the right,
        // -(293 + 200) = -493 on the left.
        int x = Screen.width / 2 + 1 - (this.tipWidth+20);
        if (tween == this.leftBottomTween || tween == this.leftTopTween)
            x = -(x + this.tipWidth);

        return x;
    }


    
    bool CheckOutsideScreenArea(TweenPosition tween) 
    {
        // The argument only picks the side; the target x is read from currentTween, so a tip must
        // be showing.
        int maxWidth = FindMaxWidthWithPivot(tween);
        
        return maxWidth > Mathf.Abs(Mathf.FloorToInt(this.currentTween.to.x));
    }
    
    bool CheckInsideScreenArea(TweenPosition tween) 
    {
        int minWidth = FindMinWidthWithPivot(tween);
        
        return minWidth > Mathf.Abs(Mathf.FloorToInt(this.currentTween.to.x));
    }

    void OnScreenResize() 
    {
        this.screenResized = true;
    }

    void SetTweenFromPosition(TweenPosition tween) 
    {
    }

    void SetTweenToPosition(TweenPosition tween) 
    {
    }
    
}
