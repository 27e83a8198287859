/*
 * Rebuilds a downloaded dungeon scene at Awake. If no "Static objects/Dungeon" exists yet, it
 * installs the stored lightmaps, places a copy of the dungeon prefab under "Static objects", and
 * reassigns each torch, gold and brazier renderer its stored lightmap index. It then rescans A*
 * pathfinding.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class BuildScene : MonoBehaviour {
	
	public GameObject _dungeon;
	
	public GameObject Dungeon
	{
		get
		{
			return _dungeon;
		}
		set
		{
			if (value == _dungeon)
			{
				return;
			}
			
			SetDungeon(value);
		}
	}
	
	public List<Texture2D> lightmaps;
	public List<int> torchesLightMapIndex;
	public List<int> goldLightMapIndex;
	public List<int> brazierLightMapIndex;
	public List<Vector4> torchesTilingOffset;
	public List<Vector4> goldTilingOffset;
	public List<Vector4> brazierTilingOffset;

	private int idx;
	
	public bool isDownloadedScene = true;
	
	void Awake()
	{
		if (isDownloadedScene)
		{
			Restore();
		}
	}

	void SetDungeon(GameObject dungeon)
	{
		_dungeon = dungeon;
	}

	public void Restore()
	{
		// if the dungeon gameobject already exists never mind
		GameObject found = GameObject.Find("Static objects/Dungeon");
		if (found != null)
		{
			return;
		}
		
		// Each stored texture becomes the far lightmap of one slot, in list order. The renderer
		// indices below refer to these positions.
		LightmapData[] data = new LightmapData[lightmaps.Count];
		for (int index = 0; index < lightmaps.Count; index++) 
		{
			Texture2D texture = lightmaps[index];
			LightmapData datum = new LightmapData();
			datum.lightmapFar = texture;
			datum.lightmapNear = null;
			data[index] = datum;
		}

		LightmapSettings.lightmaps = data;
		
		
		GameObject parent = GameObject.Find("Static objects");
		
		GameObject newDungeon = (GameObject)Instantiate(_dungeon, _dungeon.transform.localPosition, Quaternion.identity);
		newDungeon.name = "Dungeon";
		newDungeon.transform.parent = parent.transform;
		newDungeon.transform.localPosition = _dungeon.transform.localPosition;
		
		
		GameObject[] torches = GameObject.FindGameObjectsWithTag("EntranceTorch");
		GameObject goldGo = GameObject.FindGameObjectWithTag("Gold");
		GameObject brazierGo = GameObject.FindGameObjectWithTag("GoldRoomBrazier");
		
		// idx is shared with LoadLightmapIndex and is reset once before each group. All torches
		// therefore draw from one running sequence: two torches with three renderers each use
		// torchesLightMapIndex[0] through [5].
		idx = 0;
		for (int index = 0; index < torches.Length; index++) 
		{
			LoadLightmapIndex(torches[index].GetComponentsInChildren<Renderer>(), torchesLightMapIndex);
		}
		
		idx = 0;
		LoadLightmapIndex(goldGo.GetComponentsInChildren<Renderer>(), goldLightMapIndex);
		
		idx = 0;
		LoadLightmapIndex(brazierGo.GetComponentsInChildren<Renderer>(), brazierLightMapIndex);
		
		
		// The scan runs after the dungeon is in place so that pathfinding graphs reflect the new
		// geometry.
		if (AstarPath.active != null)
		{
			AstarPath.active.Scan();
		}
	}
	
	/// <summary>
	/// The list needs at least as many entries as renderers remaining from idx, in
	/// GetComponentsInChildren order.
	/// </summary>
	private void LoadLightmapIndex(Renderer[] renderers, List<int> indexes)
	{
		for (int i = 0; i < renderers.Length; i++) 
		{
			renderers[i].lightmapIndex = indexes[idx];
			idx++;
		}
	}
}
