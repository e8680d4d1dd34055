/*
 * While _isUsed is set, runs the diamond ability each frame until it expires.
 */
using UnityEngine;

public class DiamondCard : Card
{
    void Start()
    {
        
    }

    void Update()
    {
        if (_isUsed)
        {
            DiamondsCardAbilitie(cardValue);
        }
    }
}
