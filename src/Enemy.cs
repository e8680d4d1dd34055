using UnityEngine;

public class Enemy : MonoBehaviour
{
    protected enum EnemyState { Following, Attacking , Stunned}

    public int _hp; // the health of the enemy
    public int _damage; // the damage the enemy can do to the player
    public int _wave;
    public float _speed; //encimes speed
    public float _range; // the range the enemy shoots the projectile
    protected float _disToPlayer;
    public float oldSpeed;
    public bool _instaKill;
    public bool _stunned;

    protected Vector3 _walkDirection; // the direction from the enemy to the player
    protected Vector3 _playerPosi; // where the player is
    public GameObject _player;
    public GameObject _gameManager;
    public Card _card; // a reference to Cards

    protected Rigidbody2D _rb;
    public Animator _animator;

    public int EnemyTakingDamage(int currentHp, int takenDamage) // calculate the hp left after taking damage
    {
        

        if( _instaKill)
        {
            currentHp -= _hp;
        }
        else
        {
            currentHp -= takenDamage;
        }
        

        return currentHp;
    }
}
