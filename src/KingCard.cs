/*
 * Each frame while _isUsed is set, runs the inherited KingsFortress.
 */
using UnityEngine;

public class KingCard : SpecialCard
{
    void Update()
    {
        if (_isUsed)
        {
            KingsFortress();
        }
    }
}
