using UnityEngine;

public class MoveAfterKillListener : MonoBehaviour
{
    [SerializeField] private Vector3[] path;

    private void OnKillEnemy()
	{
	    // Needs a UnitPathListener on this object.
	    var pathListener = GetComponent<UnitPathListener>();
		pathListener.NewPath(this.path);
	}
}
