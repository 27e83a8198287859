/*
 * In Start, replaces every FighterBase under this object, including one on itself, with an
 * instance spawned from the groupName pool. The original is used as the prefab at the same
 * position, with identity rotation, and is then destroyed.
 */
using UnityEngine;
using PathologicalGames;

public class SwitchOut : MonoBehaviour
{
    [SerializeField]
    private string groupName;

    public FighterBase[] children;

	// Use this for initialization
	void Start ()
    {
        children = GetComponentsInChildren<FighterBase>();
        foreach( FighterBase child in children )
        {
            PoolManager.Pools[groupName].Spawn( child.transform, child.transform.position, Quaternion.identity );

            Destroy(child.gameObject);
        }
    }

}
