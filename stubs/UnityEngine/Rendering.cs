// Stand-in for Unity's rendering types (Renderer, Material, Shader, Texture2D, Mesh, Light, lightmaps, LOD): plain state holders, nothing is drawn (engine stand-in; no Unity here).
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		public int lightmapIndex = -1;
		public Material[] sharedMaterials = new Material[0];
		bool instanced;

		public Material sharedMaterial {
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; instanced = false; }
		}

		// As Unity: the first use of material/materials gives this renderer its own copies.
		public Material[] materials {
			get {
				if (!instanced) {
					for (int i = 0; i < sharedMaterials.Length; i++)
						if (sharedMaterials[i] != null) sharedMaterials[i] = new Material(sharedMaterials[i]) { name = sharedMaterials[i].name + " (Instance)" };
					instanced = true;
				}
				return sharedMaterials;
			}
			set { sharedMaterials = value; instanced = true; }
		}
		public Material material {
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { sharedMaterial = value; instanced = true; }
		}

		// The object's position and lossy scale.
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
	}

	public class Shader : Object {
		/// <summary>
		/// Any name gives a new Shader, and each call gives a different object; Unity returns null
		/// for a name it does not know and the same Shader each time for a known one.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetColor(string prop, Color c) { props[prop] = c; }
		public Color GetColor(string prop) { object v; return props.TryGetValue(prop, out v) ? (Color)v : Color.white; }
		public void SetFloat(string prop, float f) { props[prop] = f; }
		public float GetFloat(string prop) { object v; return props.TryGetValue(prop, out v) ? (float)v : 0f; }
		public void SetTexture(string prop, Texture t) { props[prop] = t; }
		public Texture GetTexture(string prop) { object v; return props.TryGetValue(prop, out v) ? (Texture)v : null; }
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Lays the textures side by side in one row and becomes that atlas; returns their UV rects.
		public Rect[] PackTextures(Texture2D[] textures, int padding) {
			int w = 0, h = 0;
			foreach (Texture2D t in textures) { w += t.width + padding; h = Mathf.Max(h, t.height); }
			w = Mathf.Max(1, w - padding); h = Mathf.Max(1, h);
			Rect[] rects = new Rect[textures.Length];
			int x = 0;
			for (int i = 0; i < textures.Length; i++) {
				rects[i] = new Rect((float)x / w, 0f, (float)textures[i].width / w, (float)textures[i].height / h);
				x += textures[i].width + padding;
			}
			width = w; height = h;
			return rects;
		}
	}

	public struct BoneWeight {
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
		public float weight0, weight1, weight2, weight3;
	}

	public struct CombineInstance {
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public int subMeshCount = 1;
		public Bounds bounds;

		public int vertexCount { get { return vertices.Length; } }

		public void RecalculateBounds() {
			bounds = new Bounds();
			for (int i = 0; i < vertices.Length; i++) {
				if (i == 0) bounds = new Bounds(vertices[0], Vector3.zero);
				else bounds.Encapsulate(vertices[i]);
			}
		}

		// Appends the meshes' vertices (through their matrices), UVs and bone weights in order.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) {
			List<Vector3> v = new List<Vector3>();
			List<Vector2> u = new List<Vector2>();
			List<BoneWeight> w = new List<BoneWeight>();
			int subs = 0;
			foreach (CombineInstance c in combine) {
				if (c.mesh == null) continue;
				foreach (Vector3 p in c.mesh.vertices) v.Add(useMatrices ? c.transform.MultiplyPoint3x4(p) : p);
				u.AddRange(c.mesh.uv);
				w.AddRange(c.mesh.boneWeights);
				subs++;
			}
			vertices = v.ToArray(); uv = u.ToArray(); boneWeights = w.ToArray();
			subMeshCount = mergeSubMeshes ? 1 : Mathf.Max(1, subs);
			RecalculateBounds();
		}
	}

	public class Light : Behaviour { }

	public class LightmapData {
		public Texture2D lightmapFar, lightmapNear;
	}

	public static class LightmapSettings {
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public class LODGroup : Component { }
}
