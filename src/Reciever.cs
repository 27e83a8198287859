/*
 * Adds log to the emitter's event once every waitTime seconds, count times over. Each later emit
 * logs once per subscription: with count 3 and the default 2 s, emits after six seconds log three
 * times.
 */
using UnityEngine;
using System.Collections;

public class Reciever : MonoBehaviour
{
    public Emitter emitter = null;
    public int count = 0;
    public float waitTime = 2f;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(hookup());
    }

    IEnumerator hookup()
    {
        int x = 0;

        while( x < count )
        {
            yield return new WaitForSeconds(waitTime);
            Debug.Log("attaching : x = " + x);
            emitter.messageEvent += log;
            x++;
        }
    }

    void log(float value)
    {
        Debug.Log(value);
    }
}
