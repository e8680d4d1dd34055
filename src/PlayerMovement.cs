/*
 * Drives the player: Update aims the pivot at the mouse, fires bullets, refreshes the health bar
 * and handles death. FixedUpdate moves the body from raw axis input and stores the last nonzero
 * direction, which Dash reuses to jump up to 10 units. Enemy bullets entering the trigger cost 5
 * health and play a random hit clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    public float _hp;
    public float _hpBarHp;
    public float _maxHp;
    public LayerMask _walls;
    public Image _hpBar;
    private float timer;
    private Rigidbody2D rb;
    public float moveSpeed;
    public GameObject top, pivot;
    public bool _faster;
    private Animator _animator;
    public GameObject _arena;
    public GameObject bulletPrefab;
    public float bulletTimer;
    private Vector2 moveInput;
    public AudioSource audioSource;
    public AudioClip[] audioClips;
    Vector2 cachedDirection;

    private void Awake()
    {
        rb = this.GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        bulletTimer = 0;
        _hp = 10;
        // _maxHp is 11 while _hp starts at 10, so the bar starts about 91% full (10 / 11).
        _maxHp = 11;
        moveSpeed = 4.5f;
        // Seconds of death animation before the lost scene loads; it counts down only while _hp <=
        // 0.
        timer = 2.3f;
        _animator = this.GetComponent<Animator>();
    }

    void Update()
    {
        pivot.transform.right = GetMousePostion() - pivot.transform.position;
        bulletTimer += Time.deltaTime;       
        if (Input.GetMouseButton(0) && bulletTimer >= .3f)
            {
            GameObject new_bullet = Instantiate(bulletPrefab, top.transform.position, Quaternion.identity);
            new_bullet.transform.right = top.transform.position - this.transform.position;
            bulletTimer = 0;
            }
        _hpBarHp = _hp / _maxHp;
        _hpBar.fillAmount = _hpBarHp;
        if (_hp <= 0)
        {
            // Zeroing moveSpeed stops FixedUpdate's movement while the death countdown runs.
            moveSpeed = 0;
            _animator.SetBool("isDead", true);
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                SceneManager.LoadScene("LostScene");
            }
        }
    }
    private void FixedUpdate()
    {
        float hinput = Input.GetAxisRaw("Horizontal");
        float vinput = Input.GetAxisRaw("Vertical");
        moveInput = new Vector2(hinput, vinput);

        if (Mathf.Abs(hinput) > 0 || Mathf.Abs(vinput) > 0)
        {
            // Updated only for nonzero input, so Dash still has a direction after the player
            // stops.
            cachedDirection = moveInput.normalized;
        }
        // Only diagonals need normalizing: raw input (1,1) has length about 1.41 and would move
        // that much faster, while single-axis input already has length 1.
        if (hinput != 0 && vinput != 0)
        {
            moveInput = moveInput.normalized;
        }
        if (_faster)
        {
            // _faster triples the speed: 4.5 * 3 = 13.5 units per second.
            rb.MovePosition(rb.position + moveInput * (moveSpeed*3) * Time.fixedDeltaTime);
        }
        else
        {
            rb.MovePosition(rb.position + moveInput * moveSpeed * Time.fixedDeltaTime);
            
        }
        if (hinput != 0 || vinput != 0)
        {
            _animator.SetBool("isWalking", true);
        }
        else
            _animator.SetBool("isWalking",false);

        
    } 
    private Vector3 GetMousePostion()
    {
        var mousePosition = Input.mousePosition;
        var mousePositionInWorld = Camera.main.ScreenToWorldPoint(mousePosition);
        mousePositionInWorld.z = 0;
        return mousePositionInWorld;
    }
    /// <summary>
    /// Moves by setting transform.position directly rather than through the Rigidbody2D; the
    /// raycast covers the full 10-unit dash and a hit leaves the player 2 units short of it.
    /// </summary>
    public void Dash()
    {
        // Check for any walls in the dash direction
        RaycastHit2D wallHit = Physics2D.Raycast(transform.position, cachedDirection, 10, _walls);


        // If a wall is detected, stop the dash before the wall
        if (wallHit)
        {
            transform.position = wallHit.point - cachedDirection * 2; // Prevent the player from entering the wall
        }
        else
        {
            // Otherwise, perform the full dash
            transform.position += (Vector3)cachedDirection * 10; // Move in the last movement direction
        }
    }

    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("EnemyBullet"))
        {
            _hp -= 5;
            AudioClip selectedHitClip = audioClips[Random.Range(0, audioClips.Length)];
            audioSource.PlayOneShot(selectedHitClip);
            Destroy(collision.gameObject);
        }
    }

}
