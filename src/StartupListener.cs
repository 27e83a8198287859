/*
 * StartUp activates this object, recursively with its children when recurseActive is set.
 */
using UnityEngine;

public class StartupListener : MonoBehaviour {
  [SerializeField]
  private bool recurseActive = true;
  public void StartUp() {
    if (recurseActive) {
      gameObject.SetActiveRecursively(true); 
    } else {
      gameObject.active = true;
    }
  }
}
