/*
 * Adds an editor menu command that opens the tool's web page in the default browser.
 */
using UnityEngine;
using UnityEditor;

[System.Serializable]
public class Deos_Version_Tool : EditorWindow 
{    

    [MenuItem ("Mimezo's Tools/[ Version Tool v2.6 ]")]
    public static void DeosToolVersion()
    {
        Help.BrowseURL("http://www.shelf-tools.example/");
    }
}
