using UnityEngine;

public class LevelCameraOffset : MonoBehaviour 
{
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
