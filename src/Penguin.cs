/*
 * Ranged enemy: each physics step it recomputes direction and distance to the player, walks toward
 * the player while Following and switches to Attacking within _range, where it fires _enemyBullet
 * every _cooldownTime seconds. A Bullet-tagged trigger costs 2 hp through EnemyTakingDamage, or
 * all of it while _instaKill is set. At 0 hp or less it stops, plays its death animation and after
 * 1.5 seconds leaves GameThing's list, adds 5 to the score and destroys itself.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class Penguin : Enemy
{
    EnemyState _enemyState;
    public float _attackCooldown, _cooldownTime;
    public GameObject _enemyBullet;

    SpriteRenderer spriteRenderer;
    float _deathAni;




    public AudioSource audioSource;
    public AudioClip[] audioClips;

    private void Awake()
    {
        _rb = GetComponent<Rigidbody2D>();
        _player = FindAnyObjectByType<PlayerMovement>().gameObject;
        _gameManager = FindAnyObjectByType<GameThing>().gameObject;
        _animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        
    }

    void Start()
    {
        // These values replace any set in the inspector; oldSpeed keeps 7 so that a spade stun can
        // restore it.
        _hp = 6;
        _speed = 7;
        _range = 10;
        _enemyState = EnemyState.Following;
        // The cooldown starts equal to _cooldownTime, so the first shot fires on the first
        // Attacking step.
        _attackCooldown = 4;
        _cooldownTime = 4f;
        oldSpeed = _speed;


    }

    private void FixedUpdate()
    {
        _playerPosi = _player.transform.position;
        _walkDirection = (_playerPosi - transform.position);
        _disToPlayer = _walkDirection.magnitude;
        _walkDirection = _walkDirection.normalized;

        if (_enemyState == EnemyState.Following)
        {
            _animator.SetBool("isAttacking", false);
            _rb.MovePosition(transform.position + _walkDirection * _speed * Time.fixedDeltaTime);

            // It enters Attacking at a distance of 10 or less and leaves at 10 or more, and does
            // not move while Attacking.
            if(_disToPlayer <= _range) 
            {
                _enemyState = EnemyState.Attacking;
            }
        }
        else if (_enemyState == EnemyState.Attacking)
        {
            _animator.SetBool("isAttacking", true);

            if (_attackCooldown >= _cooldownTime && _hp > 0)
            {
                // The bullet spawns one unit toward the player, and setting transform.right points
                // its local x axis at the player.
                GameObject bullet = Instantiate(_enemyBullet, transform.position + _walkDirection, Quaternion.identity);
                bullet.transform.right = _walkDirection;
                _attackCooldown = 0f;
            }

            if (_disToPlayer >= _range)
            {
                _enemyState = EnemyState.Following;
            }

        }

        // The cooldown grows on every step in either state, so a penguin that returns to range
        // after 4 seconds fires at once.
        _attackCooldown += Time.fixedDeltaTime;

        if (_hp <= 0)
        {
            _speed = 0;
            _animator.SetBool("isDead", true);
            // Time.deltaTime returns the fixed step when read inside FixedUpdate, so this counts
            // physics time.
            _deathAni += Time.deltaTime;
            if(_deathAni >= 1.5)
            {
                _gameManager.GetComponent<GameThing>().RemoveFromList(gameObject);
                _gameManager.GetComponent<GameThing>().score += 5;
                Destroy(gameObject);
                enabled = false;
            }
            
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Bullet"))
        {

            // _hp is passed as currentHp, so an instaKill hit gives 6 - 6 = 0; normal hits go 6,
            // 4, 2, 0.
            _hp = EnemyTakingDamage(_hp, 2);

            Destroy(collision.gameObject);
        }
    }
    
}
