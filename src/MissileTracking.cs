using UnityEngine;
using PathologicalGames;
using Random = UnityEngine.Random;

/// <summary>
/// Pooled range projectile. It gets a target through OnRangeAttack and its damage through
/// OnRangeHitCalc. It flies toward the target each frame and despawns into the "effects" pool on
/// hitting the target's layer or a wall.
/// </summary>
public class MissileTracking : MonoBehaviour {
	
	[SerializeField]
	private float speed;

    private AICombat target;
    private int hitValue;
	private ParticleSystem _particleSystem;
	/// <summary>
	/// This is set on the first hit, because trigger and collision callbacks can both arrive. It is
	/// cleared in OnSpawned because pooled instances are reused.
	/// </summary>
	private bool despawn;
	private Vector3 targetPosition;
    private int targetLayer;

    private int wallLayer;

    void Awake()
    {
        _particleSystem = particleSystem;
        wallLayer = LayerMask.NameToLayer("Wall");
    }

    void OnRangeAttack(AICombat target)
    {
        this.target = target;
        targetLayer = target.gameObject.layer;
    }

    void OnRangeHitCalc(int value)
    {
        hitValue = value;
    }
    
    void OnSpawned()
    {
		despawn = false;
		if (_particleSystem != null)
		{
			_particleSystem.Play();
		}
    }

    void OnDespawned()
    {
		if (_particleSystem != null)
		{
			_particleSystem.Stop();
			_particleSystem.Clear();
			// Stopping, clearing and rewinding the particles means a reused missile starts its
			// effect from the beginning.
			_particleSystem.time = 0;
		}
    }

    void Update()
    {
        if (target != null)
        {
            if (target.IsAlive)
            {
                targetPosition = target.transform.position;
                // The missile aims at the vertical center of the target's collider rather than its
                // pivot.
                targetPosition.y = target.collider.bounds.center.y;
                transform.LookAt(targetPosition);
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
            {
                // Once the target dies, the missile keeps its last heading until it hits
                // something.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        DoCollisionTriggerCheck(other.gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {
        DoCollisionTriggerCheck(collision.gameObject);
    }

    private void DoCollisionTriggerCheck(GameObject other)
    {
        if (despawn) return;

		// check to see if we've hit our target
        if (other.layer == targetLayer)
        {
            despawn = true;
			PoolManager.Pools["effects"].Despawn(gameObject.transform);
            
			// if yes, then call hit on the target
            AICombat enemy = other.GetComponent<AICombat>();
            enemy.Hit(hitValue, AttackType.Range);
        }
		
		// check to see if we've hit a wall
        if (other.layer == wallLayer)
        {
            despawn = true;
			PoolManager.Pools["effects"].Despawn(gameObject.transform);
        }
    }
}
