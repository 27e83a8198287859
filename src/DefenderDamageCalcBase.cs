/*
 * Works out the damage a defender takes. Hit runs the overridable ApplyModifiers, which stores its
 * result in finalAmount, then logs that value and returns it. The base version passes the amount
 * through unchanged; subclasses change damage by setting finalAmount.
 */
using UnityEngine;

public class DefenderDamageCalcBase : MonoBehaviour
{
    protected int finalAmount;
    public bool log = false;

    public int Hit(int amount, AICombat attacker, AttackType attackType)
    {
        ApplyModifiers(amount, attacker, attackType);
        Log(string.Format("{0} :: hit for {1}", name, finalAmount));
        return finalAmount;
    }

    protected virtual void ApplyModifiers(int amount, AICombat attacker, AttackType attackType)
    {
        finalAmount = amount;
    }

    /// <summary>
    /// Only when log is set, forwards the message to any OnLog receiver on this object, such as
    /// Logger.
    /// </summary>
    protected void Log(string msg)
    {
        if (log)
        {
            SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
        }
    }

}
