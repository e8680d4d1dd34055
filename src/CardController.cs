/*
 * Manages a six-slot hand of card objects: Space instantiates a random prefab from allCards into
 * the first empty slot, right-click activates the selected card by its tag and takes it out of the
 * hand, and the scroll wheel moves the selection to the nearest occupied slot in either direction.
 * currentCard is the selected slot index, and UpdateCardPos shows the selection by raising that
 * card and resetting the others. firstCardWasPlaced records whether a selection has been shown
 * since the hand was last emptied.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardController : MonoBehaviour
{
    /// <summary>
    /// Prefabs to draw from; each draw picks one uniformly at random, so repeats are possible.
    /// </summary>
    public List<GameObject> allCards = new List<GameObject>();
    /// <summary>
    /// Slot i is shown at cardSlotPositions[i], and null marks an empty slot, so cardSlotPositions
    /// needs at least as many entries as this array.
    /// </summary>
    public GameObject[] cardsInHand = new GameObject[6];
    public Transform[] cardSlotPositions;
    public int currentCard;
    public bool firstCardWasPlaced;

    public bool flushPossible;
    public int clubsCount;
    public int diamondsCount;
    public int spadesCount;
    public int heartsCount;

    public AudioSource audioSource;
    public AudioClip[] audioClips;


 

    void Start()
    {
        flushPossible = false;
        firstCardWasPlaced = false;
    }

  

    void Update()
    {

        // Right-click only acts when the selected slot holds a card; a card whose tag matches none
        // of the branches below is still taken out of the hand, with no effect.
        if (Input.GetMouseButtonDown(1) && cardsInHand[currentCard] != null)
        {
            if (cardsInHand[currentCard] != null)
            {
                AudioClip clip = audioClips[Random.Range(0, audioClips.Length)];
                audioSource.PlayOneShot(clip);
            }
            // Activate card ability
            
            if (cardsInHand[currentCard].CompareTag("Clubs"))
            {
                // Setting _isUsed hands control to the card's own Update, which runs the effect
                // after the card leaves the hand; the card object is not destroyed here but by its
                // ability when it ends.
                cardsInHand[currentCard].GetComponent<ClubCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Diamonds"))
            {
                cardsInHand[currentCard].GetComponent<DiamondCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Hearts"))
            {
                cardsInHand[currentCard].GetComponent<HeartCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Spades"))
            {
                cardsInHand[currentCard].GetComponent<SpadeCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Aces"))
            {
                cardsInHand[currentCard].GetComponent<AceCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Jacks"))
            {
                cardsInHand[currentCard].GetComponent<JackCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Queens"))
            {
                cardsInHand[currentCard].GetComponent<QueenCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("Kings"))
            {
                cardsInHand[currentCard].GetComponent<KingCard>()._isUsed = true;
            }
            else if (cardsInHand[currentCard].CompareTag("SpecialCard"))
            {
                // Cards tagged SpecialCard start their effect by a direct call rather than by a
                // flag.
                cardsInHand[currentCard].GetComponent<VelsatiaCard>().ActivateCard();
            }



            // Move card out of view
            cardsInHand[currentCard].transform.position = new Vector3(0, 100, 100);
            // Clear card slot
            cardsInHand[currentCard] = null;
            // Switch to the next card
            int nextCard = currentCard;
            // Searches outward from the used slot, trying currentCard + i before currentCard - i
            // at each distance, with indices clamped to 0..5. Example: using slot 2 with cards
            // left in slots 1 and 4 checks 3, then 1, so slot 1 is chosen even though 4 is also
            // occupied.
            for (int i = 1; i < cardsInHand.Length; i++)
            {
                nextCard = Mathf.Clamp(currentCard + i, 0, cardsInHand.Length - 1);
                if (cardsInHand[nextCard] == null)
                {
                    nextCard = Mathf.Clamp(currentCard - i, 0, cardsInHand.Length - 1);
                }
                if (cardsInHand[nextCard] != null)
                {
                    currentCard = nextCard;
                    break;
                }
            }
            // Check if there is a card in the hand first or not for proper update
            if (cardsInHand[currentCard] != null)
            {
                // When no occupied slot was found, currentCard still points at the slot just
                // emptied, which sends control to the reset below.
                UpdateCardPos();
            }
            else
            {
                // With an empty hand the selection goes back to slot 0, and the next drawn card
                // that lands there is raised as the first placement.
                currentCard = 0;
                firstCardWasPlaced = false;
            }

        }
        // Spawn card when space is pressed
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Get new random card
            GameObject newCard = allCards[Random.Range(0, allCards.Count)];
            // Find free space in hand & add card
            for (int i = 0; i < cardsInHand.Length; i++)
            {
                if (cardsInHand[i] == null)
                {
                    // Parenting the instance to the slot transform keeps the card in that slot's
                    // local space, which UpdateCardPos relies on when it sets localPosition.
                    GameObject newCardInstance = Instantiate(newCard, cardSlotPositions[i]);
                    cardsInHand[i] = newCardInstance;
                    // First card handling
                    if (firstCardWasPlaced == false && cardsInHand[currentCard] != null)
                    {
                        // Fires only once after the hand becomes non-empty, and only when the new
                        // card lands in currentCard's slot, for example slot 0 after a reset.
                        UpdateCardPos();
                        firstCardWasPlaced = true;
                    }
                    // Rotate & layer sorting handling, could be automated but this fine
                    if (i == 0)
                    {
                        // Slots fan out from 25 to -25 degrees in 10-degree steps, and
                        // sortingOrder equals the slot index so higher slots draw on top; the
                        // break limits each key press to filling one slot.
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, 25);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 0;
                        break;
                    }
                    if (i == 1)
                    {
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, 15);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 1;
                        break;
                    }
                    if (i == 2)
                    {
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, 5);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 2;
                        break;
                    }
                    if (i == 3)
                    {
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, -5);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 3;
                        break;
                    }
                    if (i == 4)
                    {
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, -15);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 4;
                        break;
                    }
                    if (i == 5)
                    {
                        newCardInstance.transform.rotation = Quaternion.Euler(0, 0, -25);
                        newCardInstance.GetComponent<SpriteRenderer>().sortingOrder = 5;
                        break;
                    }
                }
            }
        }
        // Scroll wheel down
        if (Input.mouseScrollDelta.y < 0)
        {
            // Scroll down moves the selection to the nearest occupied slot with a higher index,
            // skipping empty ones; from the last slot, or with no card above, nothing changes.
            for (int i = currentCard; i < cardsInHand.Length; i++)
            {
                if (i + 1 == cardsInHand.Length)
                {
                    break;
                }
                if (cardsInHand[i + 1] != null)
                {

                    if (cardsInHand[currentCard] == null)
                    {
                        currentCard = i + 1;
                        UpdateCardPos();
                        break;
                    }
                    else
                    {
                        currentCard = i + 1;
                        UpdateCardPos();
                        break;
                    }
                }
            }
        }
        // Scroll wheel up
        if (Input.mouseScrollDelta.y > 0)
        {
            // Scroll up does the same toward lower indices and stops at slot 0; return ends Update
            // here, as nothing follows it.
            for (int i = currentCard; i >= 0; i--)
            {
                if (i - 1 < 0)
                {
                    break;
                }
                if (cardsInHand[i - 1] != null)
                {
                    if (cardsInHand[currentCard] == null)
                    {
                        currentCard = i - 1;
                        UpdateCardPos();
                        return;
                    }
                    else
                    {
                        currentCard = i - 1;
                        UpdateCardPos();
                        return;
                    }
                }
            }
        }
    }

    private void UpdateCardPos()
    {
        for (int i = 0; i < cardsInHand.Length; i++)
        {
            if (cardsInHand[i] != null)
            {
                // Every occupied card goes back to its slot origin first, so only the selected
                // card ends up raised by 1.46 on local y and z.
                cardsInHand[i].transform.localPosition = new Vector3(0, 0, 0);
                if (i == currentCard)
                {
                    cardsInHand[i].transform.localPosition = new Vector3(0, 1.46f, 1.46f);
                }
            }
        }
    }
}
