/*
 * Traces lifecycle order by logging Awake, OnEnable, Start and OnDisable with the object's name.
 * It also exercises the Messenger: Start listens for OnLanded, and one second later FireString
 * broadcasts it so that OnLandedString logs the string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnityEvents : MonoBehaviour
{
    string n;

    public int xxx = 10;

    void Awake ()
    {
        // Set in Awake, so OnEnable, which runs after Awake, already has the name.
        n = transform.name;

        Debug.Log(n + " : Awake");
    }

    void Start()
    {
        Debug.Log(n + " : Start");

        Messenger<string>.AddListener("OnLanded", OnLandedString);

        Invoke("FireString", 1f);
        Invoke("FireInt", 1f);


        IEnumerable positions = new[] { Vector3.zero, Vector3.one, Vector3.up };

        DoPositionStuff(positions);
    }

    void DoPositionStuff(IEnumerable positions)
    {
        // The foreach cast unboxes each object element to a Vector3.
        foreach( Vector3 t in positions )
        {
            Debug.Log("X position is " + t.x);
        }
    }
	
    void OnEnable ()
    {
        Debug.Log(n + " : OnEnable");
	}

	void OnDisable ()
	{
        Debug.Log(n + " : OnDisable");
	}

    void FireString()
    {
        Messenger<string>.Broadcast("OnLanded", "My string method");
    }

    void FireInt()
    {
    }

    void OnLandedString(string s)
    {
        Debug.Log("Got string " + s);
    }

    void OnLandedUE(UnityEvents i)
    {
        Debug.Log("Got UE " + i.xxx);
    }

}
