/*
 * Holds four card effects acting on the player: a bomb taking 10 hp from each enemy within 5
 * units, a dash, a fortress placed with right click and removed after 10 seconds, and 10 seconds
 * at 100 hp that then resets to 10. Each clears _isUsed when done.
 */
using UnityEngine;

public class SpecialCard : MonoBehaviour
{
    public bool _isUsed;
    public GameObject _player, _fortress;
    GameObject newFortress;
    public LayerMask _enemies;
    public float _time;
    public int _useCounter=1, _inputs =1;
    public enum cardType
    {
        Jack,
        Queen,
        King,
        Ace,
    }
    public void JacksBomb()
    {
        Collider2D[] enemeis = Physics2D.OverlapCircleAll(_player.transform.position, 5f, _enemies);

        foreach (Collider2D hit in enemeis)
        {
            hit.GetComponent<Enemy>()._hp = hit.GetComponent<Enemy>()._hp - 10;
        }
        _isUsed = false;
    }
    public void QueensDash()
    {

        _player.GetComponent<PlayerMovement>().Dash();

        _isUsed = false;
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Accumulates frame time per call, so it must be called every frame to time out; _inputs caps
    /// placements, and each placement restarts the 10-second timer.
    /// </summary>
    public void KingsFortress()
    {
        _time += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Mouse1) && _inputs > 0)
        {
            _inputs--;
            _time = 0;
            newFortress = Instantiate(_fortress, _player.transform.position, Quaternion.identity);
        }
        if (_time >= 10)
        {

            Destroy (newFortress);
            _isUsed = false;
            Destroy(this.gameObject);
        }
    }
    public void AceOfLongLiving()
    {
        _player.GetComponent<PlayerMovement>()._hp = 100;
        _time += Time.deltaTime;
        if (_time >= 10)
        {
            _player.GetComponent<PlayerMovement>()._hp = 10;
            _isUsed = false;
            Destroy(this.gameObject);
        }
    }
    protected virtual void Awake()
    {
        _player = FindAnyObjectByType<PlayerMovement>().gameObject;

    }
}
