/*
 * Each frame while _isUsed is set, runs the inherited JacksBomb.
 */
using UnityEngine;

public class JackCard : SpecialCard
{
    void Start()
    {
        
    }

    void Update()
    {
        if (_isUsed)
        {
            JacksBomb();
        }
    }
}
