/*
 * Fades this UI panel in answer to three messages. The panel starts transparent, fades in over 0.3
 * seconds on level selection, and fades out after the curtain snaps to opaque black on level
 * start. It fades back in over two seconds once the win/loss message finishes. Listeners exist
 * only while the component is enabled.
 */
using UnityEngine;

public class LevelSelectionFade : MonoBehaviour
{
    [SerializeField]
    private GameObject curtain;

	private float duration = 0.3f;

	void Awake() 
    {
        this.GetComponent<UIPanel>().alpha = 0.0f;
	}

    void OnEnable() 
    {
        Messenger.AddListener("LevelSelectionFade", this.OnLevelSelectionFade);
        Messenger.AddListener("LevelStartFade", this.OnLevelStartFade);
        Messenger.AddListener("WonLossMessageFinished", this.OnWonLossMessageFinished);
    }
    
	void OnDisable() 
    {
        Messenger.RemoveListener("LevelSelectionFade", this.OnLevelSelectionFade);
        Messenger.RemoveListener("LevelStartFade", this.OnLevelStartFade);
        Messenger.RemoveListener("WonLossMessageFinished", this.OnWonLossMessageFinished);
	}
	
	void OnLevelSelectionFade () {
        TweenAlpha.Begin(this.gameObject, this.duration, 1.0f);
	}
	
    void OnLevelStartFade() 
    {
        TweenColor.Begin(this.curtain, 0f, new Color(0f,0f,0f,1f));
        TweenAlpha.Begin(this.gameObject, this.duration, 0.0f);
    }
    
    void OnWonLossMessageFinished() 
    {
        TweenAlpha.Begin(this.gameObject, 2.0f, 1.0f);
    }
}
