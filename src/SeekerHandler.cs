using UnityEngine;

/// <summary>
/// Holds the gold and exit paths, the positions and the seekers used to route a unit to the gold
/// and then to the exit, plus events for each completed path.
/// </summary>
public class SeekerHandler : MonoBehaviour
{
   	public event System.Action<Vector3[]> GoldPathingCompleteEvent;
    public event System.Action<Vector3[]> ExitPathingCompleteEvent;
	
	private Vector3[] _toGoldPath;
	public Vector3[] ToGoldPath
	{
		get
		{
			return _toGoldPath;
		}
	}
	
	private Vector3[] _toExitPath;
	public Vector3[] ToExitPath
	{
		get
		{
			return _toExitPath;
		}
	}
	
	public Vector3 startPosition;
	public Vector3 goldPosition;
	public Vector3 exitPosition;
	
	public Seeker goldSeeker;
	public Seeker exitSeeker;
}
