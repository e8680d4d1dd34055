/*
 * While _isUsed is set, runs the spade stun ability each frame.
 */
using UnityEngine;

public class SpadeCard : Card
{
    void Update()
    {
        if (_isUsed)
        {
            SpadesCardAbilitie(cardValue);
        }
    }
}
