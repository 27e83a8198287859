/*
 * Flashes every UITweener under this object in a loop: the tweens play for flashTime seconds, are
 * stopped with each child sprite's alpha restored, then wait flashWaitTime before the next flash.
 * The loop runs as a named coroutine, so it stops on disable and restarts on enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonFlash : MonoBehaviour 
{
    [SerializeField]
    private float flashTime = 0.75f;
    [SerializeField]
    private float flashWaitTime = 2.0f;
    private UITweener[] tweens;
    private UISprite[] sprites;
    private List<float> spriteAlphas;
    private bool started;
    
	// Use this for initialization
	void Start () 
    {
        this.tweens = GetComponentsInChildren<UITweener>();
        this.sprites = GetComponentsInChildren<UISprite>();

        // Alphas are stored by index to match the sprites array, so StopFlash restores sprite i
        // from entry i.
        this.spriteAlphas = new List<float>();
        foreach (UISprite sprite in this.sprites) 
            this.spriteAlphas.Add(sprite.alpha);

        this.StartCoroutine("StartFlash");
    }
    
    void OnEnable() 
    {
        // started is set only once StartFlash has run, so the first enable, which comes before
        // Start, does not launch a second loop.
        if (this.started)
            StartCoroutine("StartFlash");
    }

    void OnDisable()
    {
        this.StopCoroutine("StartFlash");
    }
    
    IEnumerator StartFlash() 
    {
        this.started = true;
        while(true)
        {
            this.Flash();
            yield return new WaitForSeconds(this.flashTime);
            this.StopFlash();
            yield return new WaitForSeconds(this.flashWaitTime);
        }
    }
    
    void Flash() 
    {
        foreach (UITweener tween in this.tweens)
            tween.Play(true);
	}
    
    void StopFlash()
    {
        foreach (UITweener tween in this.tweens) 
        {
            tween.enabled = false;
        }

        for (int i = 0; i < this.sprites.Length; i++) 
            this.sprites[i].alpha = this.spriteAlphas[i];

    }
}
