/*
 * On click, builds the full PlayerPrefs dump and writes it to the Unity log as one message.
 */
using System.Text;
using UnityEngine;

public class ClickDumpPlayerPrefs : DumpPlayerPrefs
{
    void OnClick()
    {
        var sb = new StringBuilder();
        DumpAll(sb);
        Debug.Log(sb.ToString());
    }
}
