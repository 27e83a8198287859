/*
 * Turns finger taps into typed selection events. Each tap is picked through this object's camera,
 * classified by the layer of the hit object, and raised on one of four static events. Tap handling
 * is attached only after the "FadeFinished" message or a game resume, and is detached on pause and
 * on destroy, so taps are ignored before the first fade ends and while paused. Subclasses can
 * react to taps through OnSingleTap and by overriding the ground, minion and invalid Fire methods.
 */
using UnityEngine;

public class ObjectSelector : MonoBehaviour
{
    private Camera _camera;

    public enum TapTarget
    {
        Invalid,
        Ground,
        Minion,
        Item
    }

    /// <summary>
    /// These events are static, so they are shared by every ObjectSelector; subscribers such as
    /// UIItemPathCheck hear taps from any instance.
    /// </summary>
    public static event System.Action<GameObject, Vector2> GroundTapped;

    public static event System.Action<GameObject, Vector2> MinionTapped;

    public static event System.Action<GameObject, Vector2> ItemTapped;

    public static event System.Action<GameObject, Vector2> InvalidTapped;

    /// <summary>
    /// Layer indices are looked up by name in Start. A name with no layer yields -1, which no
    /// object's layer can match.
    /// </summary>
    int groundLayer;
    int minionLayer;
    int itemLayer;

    void Start()
    {
        groundLayer = LayerMask.NameToLayer("Ground");
        minionLayer = LayerMask.NameToLayer("Minion");
        itemLayer = LayerMask.NameToLayer("Item");
        _camera = GetComponent<Camera>();
    }

    protected virtual void Awake()
    {
        // Listeners are registered in Awake so that a fade or resume message arriving before Start
        // is not missed.
        Messenger.AddListener("FadeFinished", EnableFingerGestures);
        TimeHandler.OnGamePause += DisableFingerGestures;
        TimeHandler.OnGameResume += EnableFingerGestures;
    }

    protected virtual void OnDestroy()
    {
        Messenger.RemoveListener("FadeFinished", EnableFingerGestures);
        // Both tap handlers are removed here as well, since they stay attached if the object is
        // destroyed while taps are enabled.
        FingerGestures.OnFingerTap -= OnSingleTap;
        FingerGestures.OnFingerTap -= FireSelection;
        TimeHandler.OnGamePause -= DisableFingerGestures;
        TimeHandler.OnGameResume -= EnableFingerGestures;
    }

    void DisableFingerGestures()
    {
        FingerGestures.OnFingerTap -= OnSingleTap;
        FingerGestures.OnFingerTap -= FireSelection;
    }

    void EnableFingerGestures()
    {
        // Removing first keeps each handler attached only once, even when both a fade and a resume
        // enable taps; otherwise the delegate would call each handler twice.
        DisableFingerGestures();
        // OnSingleTap is added before FireSelection, so a subclass's own tap handling runs before
        // the selection events are raised.
        FingerGestures.OnFingerTap += OnSingleTap;
        FingerGestures.OnFingerTap += FireSelection;
    }

    protected void FireSelection(int fingerIndex, Vector2 fingerPos)
    {
        GameObject tapped;
        TapTarget target = checkTapTarget(fingerPos, out tapped);
        // Anything other than Item, Ground or Minion goes to InvalidTapped, including a tap on
        // nothing, in which case tapped is null.
        switch (target)
        {
            case TapTarget.Item:
                FireOnItemSelected(tapped, fingerPos);
                break;
            case TapTarget.Ground:
                FireOnGroundSelected(tapped, fingerPos);
                break;
            case TapTarget.Minion:
                FireOnMinionSelected(tapped, fingerPos);
                break;
            default:
                FireOnInvalidSelected(tapped, fingerPos);
                break;
        }
    }

    /// <summary>
    /// Empty hook for subclasses; it receives the same taps as FireSelection.
    /// </summary>
    protected virtual void OnSingleTap(int fingerIndex, Vector2 fingerPos)
    {
    }

    protected virtual void FireOnGroundSelected(GameObject go, Vector2 pos)
    {
        // The null check skips raising the event when it has no subscribers.
        if (GroundTapped != null)
        {
            GroundTapped(go, pos);
        }
    }

    protected virtual void FireOnMinionSelected(GameObject go, Vector2 pos)
    {
        if (MinionTapped != null)
        {
            MinionTapped(go, pos);
        }
    }

    protected void FireOnItemSelected(GameObject go, Vector2 pos)
    {
        if (ItemTapped != null)
        {
            ItemTapped(go, pos);
        }
    }

    protected virtual void FireOnInvalidSelected(GameObject go, Vector2 pos)
    {
        if (InvalidTapped != null)
        {
            InvalidTapped(go, pos);
        }
    }

    protected TapTarget checkTapTarget(Vector2 fingerPos, out GameObject tapped)
    {
        TapTarget result = TapTarget.Invalid;
        // When the pick result is null or a destroyed object, Unity's bool conversion is false and
        // Invalid is returned at once.
        tapped = CameraUtils.PickObject(_camera, fingerPos);
        if (!tapped) return result;
        int tappedLayer = tapped.layer;

        // Layers are matched in the order ground, minion, item; an object on any other layer
        // counts as Invalid.
        if (tappedLayer == groundLayer)
        {
            result = TapTarget.Ground;
        }
        else if (tappedLayer == minionLayer)
        {
            result = TapTarget.Minion;
        }
        else if (tappedLayer == itemLayer)
        {
            result = TapTarget.Item;
        }
        else
        {
            result = TapTarget.Invalid;
        }
        return result;
    }
}
