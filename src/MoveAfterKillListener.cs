using UnityEngine;

public class MoveAfterKillListener : MonoBehaviour
{
    [SerializeField] private Vector3[] path;

    private void OnKillEnemy()
	{
	    // Needs a UnitPathListener on this object; the local shadows the path field.
	    var path = GetComponent<UnitPathListener>();
		path.NewPath(this.path);
	}
}
