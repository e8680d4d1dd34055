/*
 * Each frame while _isUsed is set, runs the inherited AceOfLongLiving.
 */
using UnityEngine;

public class AceCard : SpecialCard
{
    void Update()
    {
        if (_isUsed)
        {
            AceOfLongLiving();
        }
    }
}
