/*
 * Keeps a second hand that moves existing CardBehaviour objects out of cardDeck into parented
 * slots instead of instantiating them. availableCardSlots marks which slots are free: right-click
 * frees the selected slot, and Space places a random deck card into the first free slot and
 * removes it from the deck. Any cards in discardPile are merged back into cardDeck every frame.
 * The scroll wheel moves a 50-unit raise of the child Image of the cardsInHand entries from the
 * old selection to the new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public List<CardBehaviour> cardDeck = new List<CardBehaviour>();
    public List<CardBehaviour> discardPile = new List<CardBehaviour>();
    public bool hasBeenPlayed;
    public GameObject[] cardsInHand = new GameObject[5];
    public Transform[] cardSlots;
    public bool[] availableCardSlots;

    public int currentCard;
    void Start()
    {

        // Raises the first entry's Image at start so that slot 0, the initial currentCard, appears
        // selected.
        cardsInHand[0].GetComponentInChildren<UnityEngine.UI.Image>().transform.position += transform.up * 50;

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            // Right-click only marks the selected slot as free; the card object placed there keeps
            // its position and parent.
            availableCardSlots[currentCard] = true;
        }



        // Discards go back into the deck on the same frame, so discardPile is emptied each Update.
        if (discardPile.Count >= 1)
        {
            foreach(CardBehaviour card in discardPile)
            {
                cardDeck.Add(card);
            }
            discardPile.Clear();
        }


        if (Input.GetKeyDown(KeyCode.Space) && cardDeck.Count >= 1)
        {
            // The card is picked before any free slot is found; if no slot is free, it stays in
            // the deck unchanged.
            CardBehaviour newCard = cardDeck[Random.Range(0, cardDeck.Count)];

            for (int i = 0; i < availableCardSlots.Length; i++)
            {
                if (availableCardSlots[i])
                {
                    newCard.gameObject.SetActive(true);
                    // The card is moved to the slot's position before SetParent, which keeps world
                    // position by default, so it stays over the slot after parenting.
                    newCard.transform.position = cardSlots[i].transform.position;
                    availableCardSlots[i] = false;
                    if (i == 0)
                    {
                        // Rotations fan out from 25 to -25 degrees in 10-degree steps by slot
                        // index, matching the CardController layout.
                        newCard.transform.rotation = Quaternion.Euler(0, 0, 25);
                        newCard.transform.SetParent(cardSlots[0]);
                    }
                    else if (i == 1)
                    {
                        newCard.transform.rotation = Quaternion.Euler(0, 0, 15);
                        newCard.transform.SetParent(cardSlots[1]);
                    }
                    else if (i == 2)
                    {
                        newCard.transform.rotation = Quaternion.Euler(0, 0, 5);
                        newCard.transform.SetParent(cardSlots[2]);
                    }
                    else if (i == 3)
                    {
                        newCard.transform.rotation = Quaternion.Euler(0, 0, -5);
                        newCard.transform.SetParent(cardSlots[3]);
                    }
                    else if (i == 4)
                    {
                        newCard.transform.rotation = Quaternion.Euler(0, 0, -15);
                        newCard.transform.SetParent(cardSlots[4]);
                    }
                    else if (i == 5)
                    {
                        newCard.transform.rotation = Quaternion.Euler(0, 0, -25);
                        newCard.transform.SetParent(cardSlots[5]);
                    }
                    cardDeck.Remove(newCard);
                    // Returning ends this frame's Update, so scroll input is not handled on a
                    // frame when a card is placed.
                    return;

                }
            }

        }

        if (Input.mouseScrollDelta.y < 0)
        {

            cardsInHand[currentCard].GetComponentInChildren<UnityEngine.UI.Image>().transform.position += transform.up * -50;
            // At the last index the clamp keeps the same entry, so its Image is lowered and raised
            // back, leaving it where it was.
            currentCard = Mathf.Clamp(currentCard + 1, 0, cardsInHand.Length - 1);
            cardsInHand[currentCard].GetComponentInChildren<UnityEngine.UI.Image>().transform.position += transform.up * 50;
        }

        if (Input.mouseScrollDelta.y > 0)
        {
            cardsInHand[currentCard].GetComponentInChildren<UnityEngine.UI.Image>().transform.position += transform.up * -50;
            // At index 0 the clamp likewise keeps the same entry, and the lower and raise cancel
            // out.
            currentCard = Mathf.Clamp(currentCard - 1, 0, 5);
            cardsInHand[currentCard].GetComponentInChildren<UnityEngine.UI.Image>().transform.position += transform.up * 50;
        }

    }

    /// <summary>
    /// Empty body; nothing in this class calls it.
    /// </summary>
    void MoveToDiscardPile()
    {

    }


}
