/*
 * Picks an enemy within a radius. DetermineTarget collects enemy-layer colliders in a sphere, then
 * tests a line to each one at a raised height, and takes the AICombat of a collider that the line
 * reaches first. The base stops at the first such collider; subclasses change the choice through
 * ProcessRayHit and SelectTarget. Layers and ray height are read on each enable from the owning
 * FighterBase and GameSettings.
 */
using UnityEngine;

public class TargetingBase : MonoBehaviour 
{
	protected FighterBase unitBase;
	protected LayerMask enemyLayer;
	protected LayerMask ignoreLayer;
	protected AICombat target;
    protected float rayYOffset;

    protected Transform _transform;
    protected Vector3 _myPosition;
    protected Vector3 _rayOffsetVector;

    public bool log = false;

    protected virtual void Awake()
    {
        unitBase = GetComponent<FighterBase>();
        _transform = transform;
    }

    protected virtual void OnEnable()
	{		
        // Runs on each enable, after Awake has cached unitBase.
        enemyLayer = unitBase.getEnemyLayer();
        ignoreLayer = unitBase.getIgnoreLayer();
        rayYOffset = GameSettings.Instance.targetRayYOffset;
        // Raises both ends of the line test by the same height; for example, an offset of 1 tests
        // from y+1 to y+1.
        _rayOffsetVector = new Vector3(0f, rayYOffset, 0f);
	}

    public AICombat DetermineTarget(float zoneOfControl)
	{
		// Cleared first, so a call that finds nothing returns null rather than an earlier result.
		target = null;
        // Cached for FindColliders and ProcessCollider during this call.
        _myPosition = _transform.position;
		
		Collider[] hitColliders = FindColliders(zoneOfControl);
		
		// for debugging
		Log( name + " :: Number of colliders: " + hitColliders.Length);

		ProcessAllColliders( hitColliders);

		return target;
	}

    protected virtual Collider[] FindColliders(float zoneOfControl)
    {
        return Physics.OverlapSphere(_myPosition, zoneOfControl, enemyLayer);
    }

    protected virtual void ProcessAllColliders(Collider[] colliders)
    {
        foreach (Collider col in colliders) {
            ProcessCollider(col);
            // In the base, the first collider with a clear line ends the search; a subclass that
            // never sets target keeps scanning every collider.
            if (target != null) { break; }
        }

        SelectTarget();
    }

    protected virtual void ProcessCollider(Collider hitCollider)
    {
        RaycastHit rayHit;
        Vector3 enemyCoords = hitCollider.transform.position + _rayOffsetVector;
        Vector3 myCoords = _myPosition + _rayOffsetVector;

        // ignoreLayer is the linecast's layer mask, so only objects on those layers can be hit.
        bool findSomething = Physics.Linecast(myCoords, enemyCoords, out rayHit, ignoreLayer);

        // Accepted only when the first thing hit is this collider itself, not something in
        // between.
        if (findSomething && rayHit.collider == hitCollider)
        {
            ProcessRayHit(rayHit);
        }
    }

	protected virtual void ProcessRayHit(RaycastHit rayHit)
	{
		// Null when the hit object has no AICombat, and then the loop goes on to the next
		// collider.
		target = rayHit.collider.GetComponent<AICombat>();
	}

    protected virtual void SelectTarget()
    {
    }

	protected void Log( string msg) 
	{
		if ( log)
		{
			SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
