/*
 * On click, steps the window stack back to the previous window.
 */
using UnityEngine;

public class LevelSelectBackButton : MonoBehaviour
{
    private void OnClick()
	{
        UIWindow.GoBack();		
	}
}
