/*
 * Homing missile from the effects pool. It gets its target through OnRangeAttack and each frame
 * turns toward the target's collider centre and moves forward. It returns to the pool on touching
 * an Enemy-layer object or a Wall-tagged one. The pool's spawn and despawn callbacks restart its
 * particles, then stop and clear them.
 */
using UnityEngine;
using PathologicalGames;

public class TrailerMissileTracking : MonoBehaviour
{
    [SerializeField] private float speed;
    
    private Transform target;
    private ParticleSystem _particleSystem;
    private bool despawn;
    private Vector3 targetPosition;

    private void Awake()
    {
        _particleSystem = particleSystem;
    }

	private void OnRangeAttack(Transform target)
	{
		this.target = target;
	}
	
	private void OnSpawned()
	{
		despawn = false;
		
		if (_particleSystem != null)
		{
			_particleSystem.Play();
		}
	}
	
	private void OnDespawned()
	{
		if (_particleSystem != null)
		{
			_particleSystem.Stop();
			_particleSystem.Clear();
            _particleSystem.time = 0;
		}
	}

    private void Update()
	{
        if (target != null)
        {
            targetPosition = target.transform.position;
            targetPosition.y = target.collider.bounds.center.y;
            transform.LookAt(targetPosition);
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
	}
	
	private void OnTriggerEnter(Collider other)
	{
		// Once a hit has despawned the missile, later trigger events are ignored until OnSpawned
		// clears the flag.
		if (despawn) return;
		
		var enemyLayer = LayerMask.NameToLayer("Enemy");
		if (other.gameObject.layer == enemyLayer)
		{
			despawn = true;
			var group = PoolManager.Pools["effects"];
			group.Despawn(gameObject.transform);
		}
		
		if (other.gameObject.tag == "Wall")
		{
			despawn = true;
			var group = PoolManager.Pools["effects"];
			group.Despawn(gameObject.transform);
		}
	}
}
