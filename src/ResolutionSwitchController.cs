/*
 * Chooses an SD, HD or UHD GUI set from the screen width and points each reference atlas and font
 * at a copy loaded from Resources. The lists are parallel: entry i of ReferenceAtlas pairs with
 * entry i of both reference font lists and of the name lists for the chosen tier. Those lists
 * therefore need at least ReferenceAtlas.Count entries. The object persists across scene loads,
 * and the swap happens once, in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResolutionSwitchController : MonoBehaviour {
  #region lists to hold reference atlases and replacement textures
	public List<UIAtlas> ReferenceAtlas;
  public List<string> SDAtlasName;
	public List<string> HDAtlasName;
	public List<string> UHDAtlasName;
	public List<UIFont> ReferenceMainFont;
  public List<string> SDFontMainName;
  public List<string> HDFontMainName;
	public List<string> UHDFontMainName;  // cant use the same font. this IS the UHD font, need to override it with a special version
  public List<UIFont> ReferenceTitleFont;
  public List<string> SDFontTitleName;
	public List<string> HDFontTitleName;
	public List<string> UHDFontTitleName; // cant use the same font. this IS the UHD font, need to override it with a special version
  public UIAtlas ReplacementAtlas;
	public UIFont ReplacementMainFont;
  public UIFont ReplacementTitleFont;
	#endregion
  public UILabel screenWidthLabel;
  public UILabel screenHeightLabel;

  public bool disableInEditor = true;

  /// <summary>
  /// Both cutoffs are compared with Screen.width. Width 800 gives SD, 1024 gives HD, and 2048 or
  /// more gives UHD.
  /// </summary>
  public int HDResolutionCutOff = 960;
  public int UHDResolutionCutOff = 2048;
  void Awake () {
    DontDestroyOnLoad(gameObject);
    // In the editor with disableInEditor set, the labels and references are left untouched, though
    // the object has already been marked to persist.
    if (disableInEditor && Application.isEditor) {
      return; 
    } 
    // longSide is Screen.width as reported, with no comparison to height, so the tier follows
    // width alone.
    int shortSide = Screen.height;
		int longSide = Screen.width;
    if (screenHeightLabel) {
      screenHeightLabel.text = shortSide.ToString();
    }
    if (screenWidthLabel) {
    screenWidthLabel.text = longSide.ToString();
    }

    if (longSide >= UHDResolutionCutOff) {
      Debug.Log("Setting texture to UHD");
      // The public Replacement fields are overwritten each pass and end up holding the last
      // entry's assets.
      for (int i = 0; i < ReferenceAtlas.Count; i ++) {
        // Loads from a Resources folder path such as "GUI/UHD/" plus the name. The as cast gives
        // null when the asset is missing or of another type.
        ReplacementAtlas = Resources.Load("GUI/UHD/" + UHDAtlasName[i], typeof(UIAtlas)) as UIAtlas; 
			  ReplacementMainFont = Resources.Load("GUI/UHD/" + UHDFontMainName[i], typeof(UIFont)) as UIFont; 
	      ReplacementTitleFont = Resources.Load("GUI/UHD/" + UHDFontTitleName[i], typeof(UIFont)) as UIFont; 
        AssignReplacements(ReferenceAtlas[i], ReferenceMainFont[i], ReferenceTitleFont[i], ReplacementAtlas, ReplacementMainFont, ReplacementTitleFont);
      }
      
    } else if (longSide >= HDResolutionCutOff) {
      Debug.Log("Setting texture to HD");
      for (int i = 0; i < ReferenceAtlas.Count; i ++) {
        ReplacementAtlas = Resources.Load("GUI/HD/" + HDAtlasName[i], typeof(UIAtlas)) as UIAtlas; 
			  ReplacementMainFont = Resources.Load("GUI/HD/" + HDFontMainName[i], typeof(UIFont)) as UIFont; 
	      ReplacementTitleFont = Resources.Load("GUI/HD/" + HDFontTitleName[i], typeof(UIFont)) as UIFont; 
        AssignReplacements(ReferenceAtlas[i], ReferenceMainFont[i], ReferenceTitleFont[i], ReplacementAtlas, ReplacementMainFont, ReplacementTitleFont);
      }
      
    } else {
      Debug.Log("Setting texture to SD");
      for (int i = 0; i < ReferenceAtlas.Count; i ++) {
        ReplacementAtlas = Resources.Load("GUI/SD/" + SDAtlasName[i], typeof(UIAtlas)) as UIAtlas; 
			  ReplacementMainFont = Resources.Load("GUI/SD/" + SDFontMainName[i], typeof(UIFont)) as UIFont; 
	      ReplacementTitleFont = Resources.Load("GUI/SD/" + SDFontTitleName[i], typeof(UIFont)) as UIFont; 
        AssignReplacements(ReferenceAtlas[i], ReferenceMainFont[i], ReferenceTitleFont[i], ReplacementAtlas, ReplacementMainFont, ReplacementTitleFont);
      }
      
    }
	}


  /// <summary>
  /// Setting replacement on an NGUI atlas or font redirects everything that references it to the
  /// loaded asset. GetComponent on the asset's own object yields the component of that type.
  /// </summary>
  void AssignReplacements(UIAtlas refAtlas, UIFont refMainFont, UIFont refTitleFont, UIAtlas repAtlas, UIFont repMainFont, UIFont repTitleFont) {  
		refAtlas.replacement = repAtlas.gameObject.GetComponent<UIAtlas>();
		refMainFont.replacement = repMainFont.gameObject.GetComponent<UIFont>();
		refTitleFont.replacement = repTitleFont.gameObject.GetComponent<UIFont>();
	}
  
}
