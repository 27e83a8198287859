/*
 * Recolors the UISprite on this object by hit-point fraction: healthy from 0.6 up, warning from
 * 0.3 to below 0.6, deadly below 0.3.
 */
using UnityEngine;

public class AdjustHUDColor : MonoBehaviour {
	public Color healthy  = Color.green;
	public Color warning = Color.yellow;
	public Color deadly  = Color.red;
	private UISprite foreground;
	private float healthyMin = 0.6f;
	private float warningMin = 0.3f;

	void Awake(){
		foreground = GetComponent<UISprite>();
		foreground.color = healthy;
	}

	void OnHitpointChange(float percent){
		if (foreground == null){
			return;
		}

		Color color = healthy;

		// Checked lowest first, so 0.25 turns deadly and 0.45 turns warning.
		if (percent < warningMin) {
			color = deadly;
		}
		else if (percent < healthyMin){
			color = warning;
		}
		foreground.color = color;

	}
}
