/*
 * Empty component; GameManager's deck and discard lists hold references of this type.
 */
using UnityEngine;

public class CardBehaviour : MonoBehaviour
{
    
}
