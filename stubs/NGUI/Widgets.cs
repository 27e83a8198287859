// Stand-in for NGUI 3's widgets, panels, atlases, fonts and layout (UIRect, UIWidget, UILabel, UISprite, UIPanel,
// UIRoot, UIAtlas, UIFont, UIGrid, UIStretch); state holders, nothing is drawn (not the library).
using System.Collections.Generic;
using UnityEngine;

// What TweenAlpha fades: a panel or a widget.
public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect {
	[SerializeField] Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha {
		get { return mColor.a; }
		set { mColor.a = Mathf.Clamp01(value); }
	}
}

public class UILabel : UIWidget {
	[SerializeField] string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget {
	public string spriteName;
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UIPanel : UIRect {
	[SerializeField] float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

// Top of a UI hierarchy; with a manual height the UI is scaled to that many virtual pixels.
public class UIRoot : MonoBehaviour {
	public int manualHeight = 0;

	// Screen pixels to UI units under the root of go (1 without a root or a manual height).
	public static float GetPixelSizeAdjustment(GameObject go) {
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		if (root == null || root.manualHeight <= 0 || Screen.height <= 0) return 1f;
		return (float)root.manualHeight / Screen.height;
	}
}

// Reference atlas/font: points at the one to use instead (picked by resolution).
public class UIAtlas : MonoBehaviour {
	public UIAtlas replacement;
}

public class UIFont : MonoBehaviour {
	public UIFont replacement;
}

// Lays its children out in cells, row by row (or column by column), skipping inactive ones.
public class UIGrid : MonoBehaviour {
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool hideInactive = true;
	public bool sorted = false;

	public void Reposition() {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i) {
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list) {
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

// Stretches a widget over the screen when drawn; nothing is drawn here, so it only carries its enabled state.
public class UIStretch : MonoBehaviour {
}
