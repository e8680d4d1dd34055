/*
 * While used, refreshes the scene's Enemy list every frame and runs the club ability.
 */
using UnityEngine;

public class ClubCard : Card
{
    void Update()
    {
        if (_isUsed)
        {
            _enemy = FindObjectsOfType<Enemy>();
            ClubsCardAbilitie(cardValue);
        }
    }
  
}
