/*
 * Debug keyboard driver for a sibling MeleeAnimate: each of G, H, J, K and L fires one animation
 * hook when pressed. Holding Right Shift adds the matching stop call, or picks the upgrade variant
 * for K.
 */
using UnityEngine;

public class AnimStateTester : MonoBehaviour
{
    private MeleeAnimate anim;

    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<MeleeAnimate> ();
    }
	
    // Update is called once per frame
    void Update ()
    {
        // Start found no MeleeAnimate, so every key is ignored instead of throwing.
        if (anim == null) return;

        if (Input.GetKeyDown (KeyCode.G))
        {
            // Null is passed as the target; with Right Shift held, the stop call follows in the
            // same frame.
            anim.OnMeleeBegin (null);
            if (Input.GetKey (KeyCode.RightShift))
                anim.OnStopFighting ();
        }

        if (Input.GetKeyDown (KeyCode.H))
        {
            anim.OnRangeBegin (null);
            if (Input.GetKey (KeyCode.RightShift))
                anim.OnStopFighting ();
        }

        if (Input.GetKeyDown (KeyCode.J))
        {
            anim.OnBeginWalking ();
            if (Input.GetKey (KeyCode.RightShift))
                anim.OnStopWalking ();
        }

        if (Input.GetKeyDown (KeyCode.K))
        {
            if (Input.GetKey (KeyCode.RightShift))
                anim.OnUpgrade (0);
            else
                anim.OnUpgradeStarted ();
        }

        if (Input.GetKeyDown (KeyCode.L))
        {
            anim.OnKilled ();
        }
    }
}
