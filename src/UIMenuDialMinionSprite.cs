/*
 * Swaps this dial item's sprite on each config change. Any old sprite is returned to the
 * wheelSprites pool, and a new one from the config's prefab is parented here with an identity
 * local transform.
 */
using UnityEngine;
using PathologicalGames;

public class UIMenuDialMinionSprite : UIMenuDialSprite {
	protected override void SetConfig(MinionConfig config) {
		base.SetConfig(config);
		SetupSprite(config);
	}

	void OnSetSprite (MinionConfig config) {
		SetupSprite(config);
		UpdateConfig(config);
	}

	void SetupSprite(MinionConfig config) {
		if (sprite != null) {
			PoolManager.Pools["wheelSprites"].Despawn(sprite);
		}
		
		sprite = PoolManager.Pools["wheelSprites"].Spawn(config.spritePrefab);
		sprite.parent = transform;
		sprite.localPosition = Vector3.zero;
		sprite.localScale = Vector3.one;
		sprite.localRotation = Quaternion.identity;
	}
}
