/*
 * Hands out and takes back pooled health-bar objects from the pool named "health", with one prefab
 * for minions and one for mobs. Awake publishes this component through the static Instance
 * property, so callers can reach it without a reference. If several exist, the last one to run
 * Awake wins. Each CheckOut returns the UIUnitHealthNGUI component of the spawned transform, and
 * CheckIn despawns that object back into the same pool.
 */
using UnityEngine;
using PathologicalGames;

public class HealthPlaneManager : MonoBehaviour {
	const string poolName = "health";

	[SerializeField] Transform minionHealthSprite;
	[SerializeField] Transform mobHealthSprite;

	public static HealthPlaneManager Instance{
		get;
		private set;
	}

	void Awake(){
		Instance = this;
	}

	UIUnitHealthNGUI CheckOut(Transform sprite){
		Transform t = PoolManager.Pools[poolName].Spawn(sprite);
		return t.GetComponent<UIUnitHealthNGUI>();
	}

	UIUnitHealthNGUI CheckOut(Transform sprite, Vector3 position, Quaternion rotation){
		Transform t = PoolManager.Pools[poolName].Spawn(sprite, position, rotation);
		return t.GetComponent<UIUnitHealthNGUI>();
	}	

	public UIUnitHealthNGUI CheckOutMinion(){
		return CheckOut (minionHealthSprite);
	}

	public UIUnitHealthNGUI CheckOutMinion(Vector3 position, Quaternion rotation){
		return CheckOut (minionHealthSprite, position, rotation);
	}	

	public UIUnitHealthNGUI CheckOutMob(){
		return CheckOut (mobHealthSprite);
	}

	public UIUnitHealthNGUI CheckOutMob(Vector3 position, Quaternion rotation){
		return CheckOut (mobHealthSprite, position, rotation);
	}	

	public void CheckIn(UIUnitHealthNGUI obj){
		// A null argument is ignored instead of being passed to the pool.
		if (obj != null){
			PoolManager.Pools[poolName].Despawn(obj.transform);
		}
	}

	public Transform GetMinionPrefab(){
		return minionHealthSprite;
	}

	public Transform GetMobPrefab(){
		return mobHealthSprite;
	}
}
