/*
 * Each frame while _isUsed is set, runs the inherited QueensDash.
 */
using UnityEngine;

public class QueenCard : SpecialCard
{
    void Update()
    {
        if (_isUsed)
        {
            QueensDash();
        }
    }
}
