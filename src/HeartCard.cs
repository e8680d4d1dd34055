/*
 * When used, adds cardValue to the player's _hp once, then destroys the card.
 */
using UnityEngine;

public class HeartCard : Card
{
    void Start()
    {
        
    }

    void Update()
    {
        if (_isUsed)
        {
            _player.GetComponent<PlayerMovement>()._hp = HeartCardAbilitie(_player.GetComponent<PlayerMovement>()._hp, cardValue);
            _isUsed = false;
            Destroy(gameObject);
        }

    }
}
