/*
 * Invokes messageEvent with the current game time once at Start and then every waitTime seconds
 * for as long as the object runs. Ticks with no subscribers are skipped.
 */
using UnityEngine;
using System.Collections;
using System;

public class Emitter : MonoBehaviour
{
    public float waitTime = 5f;
    public event Action<float> messageEvent;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(emit());
    }
	
    IEnumerator emit()
    {
        while( true )
        {
            if( messageEvent != null )
            {
                Debug.Log("Emitting");
                messageEvent(Time.time);
            }
            yield return new WaitForSeconds(waitTime);
        }
    }
}
