/*
 * Base for the suit cards: a subclass Update calls a timed ability every frame while _isUsed is
 * true, adding time to a timer until it reaches cardValue seconds, then undoing the effect,
 * clearing _isUsed and destroying the card. HeartCardAbilitie instead returns newHp plus cardValue
 * at once. Awake finds the player through its PlayerMovement component, which the spade and
 * diamond effects act on.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
    public enum cardType { Heart, Clubs, Diamonds, Spades }
    public bool _isUsed;
    public float _timer;

    public int cardValue;

 
    public GameObject _player;
    public LayerMask _enemyLayerMask;
    public float _stuntimer;
    public Enemy[] _enemy;


    protected virtual void Awake()
    {
        _player = FindAnyObjectByType<PlayerMovement>().gameObject;

    }

    public virtual float HeartCardAbilitie(float newHp, int cardValue)
    {
        newHp += cardValue;
        return newHp;
    }


    public virtual void SpadesCardAbilitie(int cardValue) // stuns the enemies close to the player
    {
        _stuntimer += Time.deltaTime;

        // Radius is cardValue * 2, so a 3 card stops enemies within 6 units for 3 seconds; the
        // overlap is queried again every frame, so enemies that enter later are stopped too.
        Collider2D[] enemys = Physics2D.OverlapCircleAll(_player.transform.position , cardValue * 2 , _enemyLayerMask);
        for (int i = 0; i < enemys.Length; i++)
        {

            enemys[i].GetComponent<Enemy>()._speed = 0;
            
        }
    
        if (_stuntimer >= cardValue)
        {
            _isUsed = false;
            for (int i = 0; i < enemys.Length; i++)
            {

                enemys[i].GetComponent<Enemy>()._speed = enemys[i].GetComponent<Enemy>().oldSpeed;

            }

            Destroy(gameObject);

        }

    }

    public virtual void DiamondsCardAbilitie(int cardValue) //projectiles fly faster
    {

        // _timer starts from its initial value on each card, so a value-5 diamond keeps _faster
        // set for about 5 seconds.
        _timer += Time.deltaTime;
        _player.GetComponent<PlayerMovement>()._faster = true;

        if (_timer >= cardValue)
        {
            _player.GetComponent<PlayerMovement>()._faster = false;
            _isUsed = false;
            Destroy(gameObject);
        }
    }

    public virtual void ClubsCardAbilitie(int cardValue) // every hit kills the enemy instantly
    {
        _timer += Time.deltaTime;

        // _enemy must be filled before each call; ClubCard refreshes it from the scene every
        // frame.
        for (int i = 0; i < _enemy.Length; i++)
        {
            _enemy[i].GetComponent<Enemy>()._instaKill = true;

        }

        if (_timer >= cardValue)
        {
            for (int i = 0; i < _enemy.Length; i++)
            {
                _enemy[i].GetComponent<Enemy>()._instaKill = false;
            }
            _isUsed = false;
            Destroy(gameObject);
        }
    }
                       
}
