/*
 * Health bar drawn by a child UISprite. Its fill amount tracks the hit-point fraction, and on
 * non-mob bars its color steps through three tints. As a pooled object it resets to full health on
 * each spawn, and mob bars hide their gold marker until FlagMobGotGold is called.
 */
using UnityEngine;
using PathologicalGames;

public class UIUnitHealthNGUI : MonoBehaviour 
{
	UISprite sprite;
	Transform _transform;

	[SerializeField] Color normalColor;
	[SerializeField] Color warnColor;
	[SerializeField] Color criticalColor;
	[SerializeField] Vector3 spriteScale = Vector3.one;
	[SerializeField] bool isMob; 
	[SerializeField] UISprite goldSprite;

	public Vector3 SpriteScale{
		get{
			return spriteScale;
		}
		set{
			// The transform is touched only when the scale actually changes.
			if (value != spriteScale){
				spriteScale = value;
				sprite.transform.localScale = spriteScale;
			}
		}
	}

	void Start(){
		sprite.transform.localScale = spriteScale;
		sprite.color = normalColor;
	}

	/// <summary>
	/// Awake runs before Start, so sprite is already set when Start applies the scale and color.
	/// </summary>
	void Awake () {
		sprite = GetComponentInChildren<UISprite>();
		_transform = GetComponent<Transform>();
	}

	public void Move(Vector3 position){
		_transform.position = position;
	}

	public void OnHitpointChange(float percentage){
		sprite.fillAmount = percentage;

		if (isMob){
			return;
		}

		// Thresholds: below 0.25 is critical, 0.25 up to below 0.6 is warning, and anything else
		// is normal, so exactly 0.6 is normal.
		if (percentage < 0.25f) {
			sprite.color = criticalColor;
		}
		else if (percentage < 0.6f) {
			sprite.color = warnColor;
		}
		else {
			sprite.color = normalColor;
		}
	}

	/// <summary>
	/// PoolManager calls this on each spawn, so a reused bar starts full again.
	/// </summary>
	void OnSpawned(){
		OnHitpointChange(1f);

		if (isMob){
			goldSprite.enabled = false;
		}
	}

	public void FlagMobGotGold(){
		if (isMob){
			goldSprite.enabled = true;
		}
	}
}
