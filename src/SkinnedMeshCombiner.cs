/*
 * Runs once at start to merge every child SkinnedMeshRenderer into one skinned mesh on this
 * object, with a single texture atlas and material, and then destroys the source objects. Bone
 * lists are joined in renderer order. Each bone weight's indices are shifted by the number of
 * bones in the renderers before it, so they still point at the right bone in the merged array.
 * Textures are packed into one atlas, and each vertex's UV is remapped into the rectangle that
 * belongs to its mesh.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class SkinnedMeshCombiner : MonoBehaviour
{
	
	void  Start (){
		var renderers = GetComponentsInChildren<SkinnedMeshRenderer>();
 
		var bones = new List<Transform>();
		var boneWeights = new List<BoneWeight>();
		var combines = new List<CombineInstance>();
		var textures = new List<Texture2D>();
		
		int totalSubMeshCount = 0;
		foreach ( SkinnedMeshRenderer smr in renderers ){
			totalSubMeshCount += smr.sharedMesh.subMeshCount;
		}
		int[] vertexCounts = new int[totalSubMeshCount];
		int count = 0;
		for (int i = 0; i < renderers.Length; i++) {
			SkinnedMeshRenderer smr = renderers[i];
			//Adjust boneIndex
			var boneweights = smr.sharedMesh.boneWeights;
			foreach(var bw in boneweights){
				var bw1 = bw;
				// Example: if the first renderer has 20 bones, a second-renderer weight on bone 3
				// becomes bone 23 in the merged list.
				bw1.boneIndex0 += count;
				bw1.boneIndex1 += count;
				bw1.boneIndex2 += count;
				bw1.boneIndex3 += count;
				boneWeights.Add(bw1);
			}
			// count is advanced only after the weights are shifted, so the first renderer keeps
			// its indices unchanged.
			count += smr.bones.Length;
			//Collect bones
			var newBones = smr.bones;
			foreach(var bone in newBones){
				bones.Add(bone);
			}
			//Collect material
			if (smr.material.mainTexture != null){
				textures.Add(smr.renderer.material.mainTexture as Texture2D);
			}
			// Set up the CombineInstance for this mesh
			CombineInstance ci = new CombineInstance();
			ci.mesh = smr.sharedMesh;
			// Stored per renderer so the UV loop below knows where each mesh's vertices end in the
			// combined vertex array.
			vertexCounts[i] = ci.mesh.vertexCount;
			// CombineMeshes applies this matrix, so the combined vertices end up in world space.
			ci.transform = smr.transform.localToWorldMatrix;
			combines.Add(ci);
			//Destroy the source object
			Destroy(smr.gameObject);
		}
		var bindposes = new List<Matrix4x4>();
		for (int i = 0; i < bones.Count; i++) {
			// Each bind pose is the bone's world-to-local matrix multiplied by this object's
			// world-to-local matrix, in that order.
			bindposes.Add(bones[i].worldToLocalMatrix * transform.worldToLocalMatrix);
		}
		
		SkinnedMeshRenderer r = gameObject.AddComponent<SkinnedMeshRenderer>();
		r.sharedMesh = new Mesh();
		// The arguments true, true merge all submeshes into one and apply each CombineInstance
		// transform, giving a single submesh for the one atlas material.
		r.sharedMesh.CombineMeshes(combines.ToArray(),true,true);
		
		//take Combined textures
		// YOU CAN CHANGE TEXTURE SIZE According to Your model.
		Texture2D texture = new Texture2D(128,128);
		// PackTextures returns one rectangle per input texture, in input order, in 0 to 1 atlas
		// coordinates, with zero padding between them.
		Rect[] packingResult = texture.PackTextures(textures.ToArray(), 0);
		Vector2[] originalUV = r.sharedMesh.uv;
		Vector2[] atlasUV = new Vector2[originalUV.Length];
		//Build new uvs
		int meshIndex = 0;
		int j = 0;
		for (int i = 0; i < atlasUV.Length; i++) {
			// Lerp maps a 0 to 1 UV into the mesh's rectangle: with a rectangle from x 0.5 to 1, u
			// 0.5 becomes 0.75.
			atlasUV[i].x = Mathf.Lerp(packingResult[meshIndex].xMin,packingResult[meshIndex].xMax,originalUV[i].x);
			atlasUV[i].y = Mathf.Lerp(packingResult[meshIndex].yMin,packingResult[meshIndex].yMax,originalUV[i].y);
			// j is the combined index where the current mesh starts. Example: with vertex counts
			// 100 and 50, i 99 gives 100 >= 100, so vertex 100 onward uses rectangle 1.
			if(i + 1 >= vertexCounts[meshIndex] + j)
			{
				j += vertexCounts[meshIndex];
				meshIndex++;
			}
		}
		Material newMaterial = new Material(Shader.Find("Diffuse"));
		newMaterial.mainTexture = texture;
		r.sharedMesh.uv = atlasUV;
		r.sharedMaterial = newMaterial;
		r.bones = bones.ToArray ();
		// Weights and bind poses follow the same renderer order used to build bones, so index n in
		// each array refers to the same bone.
		r.sharedMesh.boneWeights = boneWeights.ToArray ();
		r.sharedMesh.bindposes = bindposes.ToArray ();
		r.sharedMesh.RecalculateBounds();
	}
}
