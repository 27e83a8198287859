/*
 * Each click steps the alpha of the listed sprites by 10 on a 0 to 255 scale, up or down according
 * to the up flag, wrapping at the ends, and shows the new value on the label.
 */
using UnityEngine;

public class ToggleTransparent : MonoBehaviour {

	[SerializeField] bool up;
	[SerializeField] UILabel label;
	[SerializeField] UISprite[] sprites;

	float alpha = 255f;

	void OnClick () {
		if (up) {
			alpha += 10f;
			// Wraps around: 255 stepping up becomes 265 and then 0; 5 stepping down becomes -5 and
			// then 255.
			if (alpha > 255f) {
				alpha = 0f;
			}
		} else {
			alpha -= 10f;
			if (alpha < 0f) {
				alpha = 255f;
			}
		}

		foreach (UISprite sprite in sprites) {
			Color c = sprite.color;
			c.a = alpha / 255f;
			sprite.color = c;
		}
		label.text = "Alpha: " + alpha;
	}
}
