/*
 * Chases the player each physics step while Following, hurts it on contact at most once per
 * cooldown, and after death waits out its animation before leaving the game manager's list, adding
 * 2 score and destroying itself. Contact only raises a flag; FixedUpdate applies the damage and
 * resets the cooldown.
 */
using UnityEngine;

public class Snail : Enemy
{
    private EnemyState _enemyState;
    public float _dmgCooldown;
    public float _cooldownTime;
    public bool _hittingPlayer;
    private SpriteRenderer spriteRenderer;
    float _deathAni;
    public AudioSource audioSource;
    public AudioClip[] audioClips;
    public AudioClip[] audioClipsDeath;

        /// <summary>
        /// If no PlayerMovement or GameThing exists in the scene, the lookup returns null and
        /// reading .gameObject throws.
        /// </summary>
        void Awake()
        {
            _rb = GetComponent<Rigidbody2D>();
            _player = FindAnyObjectByType<PlayerMovement>().gameObject;
            _gameManager = FindAnyObjectByType<GameThing>().gameObject;
            _animator = GetComponent<Animator>();
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        void Start()
        {
            _hp = 15;
            _damage = 2;
            _speed = 2;
            _enemyState = EnemyState.Following;
            // Starting the cooldown at its full length lets the first contact hit at once.
            _dmgCooldown = 2;
            _cooldownTime = 2;
            oldSpeed = _speed;
            Debug.Log(_gameManager.name);
        }

    void FixedUpdate()
    {
        _playerPosi = _player.transform.position;
        _walkDirection = _playerPosi - transform.position;
        _walkDirection = _walkDirection.normalized;
        if (_enemyState == EnemyState.Following)
        {
            _rb.MovePosition(transform.position + (_walkDirection * _speed * Time.fixedDeltaTime));
        }
        _dmgCooldown += Time.fixedDeltaTime;
        // OnCollisionStay2D raises the flag only after the cooldown has run, and resetting both
        // here limits hits to one per 2 seconds; a dead snail deals no damage.
        if (_hittingPlayer && _hp > 0)
        {
            _player.GetComponent<PlayerMovement>()._hp -= _damage;
            AudioClip selectedHitClip = audioClips[Random.Range(0, audioClips.Length)];
            audioSource.PlayOneShot(selectedHitClip);
            _dmgCooldown = 0;
            _hittingPlayer = false;

        }
        if (_hp <= 0)
        {
            _speed = 0;
            _animator.SetBool("isDead", true);
            _deathAni += Time.deltaTime;
            // Removal happens after 1.5 seconds of death animation.
            if (_deathAni >= 1.5)
            {
                _gameManager.GetComponent<GameThing>().RemoveFromList(gameObject);
                _gameManager.GetComponent<GameThing>().score += 2;
                Destroy(gameObject);
                enabled = false;
            }

        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Bullet"))
        {
            _hp = EnemyTakingDamage(_hp, 3);
            Destroy(collision.gameObject);
        }

    }
        void OnCollisionStay2D(Collision2D collision)
        {
            if(collision.gameObject.CompareTag("Player"))
            {
                if(_dmgCooldown >= _cooldownTime)
                {
                    _hittingPlayer = true;

                }
                
            }
            
        }
    }
