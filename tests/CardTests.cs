/*
 * Checks the card hand in the final scene: drawing with Space into six fanned slots, selecting
 * with the scroll wheel, playing with the right mouse button, and what each card kind does. Draw
 * narrows the hand's deck to cards with one tag before pressing Space and returns the newest clone
 * of that name, so each test controls what is dealt, and Play draws and then plays that card at
 * once. The constructor keeps the full deck list, so every later draw still filters from all card
 * kinds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests : Play
{
    readonly CardController hand;
    readonly List<GameObject> deck;

    public CardTests() : base("FinalScene")
    {
        hand = Find<CardController>();
        deck = hand.allCards;
    }

    // Draws with Space from a deck of that card alone.
    GameObject Draw(string tag)
    {
        hand.allCards = deck.Where(card => card.CompareTag(tag)).ToList();
        Run("press Space");
        return All<Transform>().Last(transform => transform.gameObject.name == tag + "(Clone)").gameObject;
    }

    GameObject Play(string tag)
    {
        GameObject card = Draw(tag);
        Run("press Mouse1");
        return card;
    }

    [Fact]
    public void SpaceFansCardsIntoSixSlotsTheWheelSelectsAndRightClickPlays()
    {
        // Seven draws are made but only six JackCards may exist, so the seventh is not dealt.
        var cards = Enumerable.Range(0, 7).Select(i => Draw("Jacks")).Take(6).ToArray();
        Assert.Equal(6, All<JackCard>().Length);
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(hand.cardSlotPositions[i], cards[i].transform.parent);
            // Slot i tilts 25 − 10i degrees (25, 15, 5, −5, −15, −25), the sorting order rises
            // left to right, and only the selected first card is raised 1.46.
            Assert.Equal(25 - 10 * i, Host.Turn(cards[i].transform), 0.01);
            Assert.Equal(i, cards[i].GetComponent<SpriteRenderer>().sortingOrder);
            Assert.Equal(i == 0 ? 1.46f : 0, cards[i].transform.localPosition.y);
        }
        // Scroll −1 steps right and 1 steps left, so down, down, up leaves card 1 as the only
        // raised card.
        Run("scroll -1", "scroll -1", "scroll 1");
        Assert.Equal(new[] { 0, 1.46f, 0 }, cards.Take(3).Select(card => card.transform.localPosition.y));
        Run("press Mouse1");
        // A played card moves to (0, 100, 100), its slot becomes null, and the selection passes to
        // card 2.
        Assert.Equal(new Vector3(0, 100, 100), cards[1].transform.position);
        Assert.Null(hand.cardsInHand[1]);
        Assert.Equal(1.46f, cards[2].transform.localPosition.y);
        Assert.Equal("card", hand.audioSource.played.Single().name);
    }

    [Fact]
    public void PlayingSelectsTheNearestCardLeftWithASoundAndAnEmptyHandDoesNothing()
    {
        var cards = new[] { Draw("Jacks"), Draw("Jacks"), Draw("Jacks") };
        // Playing slot 0 moves the selection to slot 1; scrolling to slot 2 and playing it then
        // moves the selection back to slot 1, the nearest remaining card on the left.
        Run("press Mouse1");
        Assert.Equal(1, hand.currentCard);
        Run("scroll -1", "press Mouse1");
        Assert.Equal(1, hand.currentCard);
        Assert.Equal(1.46f, cards[1].transform.localPosition.y);
        // These presses play card 1 and then find the hand empty; three sounds rather than four
        // show that the press on an empty hand plays nothing, and a new draw comes in raised as
        // selected.
        Run("press Mouse1", "press Mouse1");
        Assert.All(hand.cardsInHand, Assert.Null);
        Assert.Equal(3, hand.audioSource.played.Count);
        Assert.Equal(1.46f, Draw("Jacks").transform.localPosition.y);
    }

    [Fact]
    public void HeartsHealAndDiamondsTripleTheSpeedForTheirValueInSeconds()
    {
        GameObject hearts = Play("Hearts");
        // Hearts take hp from 10 to 15, and the card object is removed.
        Assert.Equal(15, Player._hp);
        Assert.False(All<HeartCard>().Any());
        Play("Diamonds");
        Run("axes 1 0", "wait 1");
        // Diamonds triple 4.5 to 13.5 units a second; three seconds later the boost is over, so
        // one second back moves only 4.5.
        Assert.Equal(13.5f, Player.transform.position.x, 0.1);
        Run("axes 0 0", "wait 3");
        Assert.False(Player._faster);
        Run("axes -1 0", "wait 1");
        Assert.Equal(13.5f - 4.5f, Player.transform.position.x, 0.1);
    }

    [Fact]
    public void ClubsMakeEveryHitKillForTheirValueInSeconds()
    {
        var snail = Find<Snail>();
        Play("Clubs");
        Shoot(snail);
        // Under Clubs one bullet takes the snail to 0; three seconds later a different snail loses
        // only the normal 3, from 15 to 12.
        Assert.Equal(0, snail._hp);
        Run("wait 3");
        var next = Find<Snail>();
        Assert.NotEqual(snail, next);
        Shoot(next);
        Assert.Equal(12, next._hp);
    }

    [Fact]
    public void SpadesStopNearbyEnemiesForTheirValueInSecondsThenGiveTheSpeedBack()
    {
        var snail = Find<Snail>();
        snail.transform.position = new Vector3(5, 0, 0);
        Play("Spades");
        float stoppedAt = snail.transform.position.x;
        Run("wait 2.9");
        // Spades hold the snail in place until at least 2.9 s; by 3.5 s its speed is back to 2 and
        // it has moved over 0.4 units toward the player.
        Assert.Equal(stoppedAt, snail.transform.position.x, 0.01);
        Run("wait 0.6");
        Assert.Equal(2, snail._speed);
        Assert.True(snail.transform.position.x < stoppedAt - 0.4f);
    }

    [Fact]
    public void JacksHitNearbyEnemiesAndAcesHoldHpAtAHundredForTenSeconds()
    {
        var snail = Find<Snail>();
        var pig = Spawn<Pig>(Game.pig, 10, 10);
        snail.transform.position = new Vector3(4, 0, 0);
        Play("Jacks");
        // Jacks hit the snail 4 units away from 15 to 5, while the pig at (10, 10), about 14 units
        // away, keeps 10 hp.
        Assert.Equal(new[] { 5, 10 }, new[] { snail._hp, pig._hp });
        // Both enemies are stopped so that neither can reach the player and change hp during the
        // Aces check.
        pig._speed = snail._speed = 0;
        Play("Aces");
        Run("wait 9.9");
        // Aces hold hp at 100 at 9.9 s, and by 10.1 s it is back to 10.
        Assert.Equal(100, Player._hp);
        Run("wait 0.2");
        Assert.Equal(10, Player._hp);
    }

    [Fact]
    public void QueensDashTenUnitsTheLastWayMovedOrStopTwoShortOfAWall()
    {
        // 0.2 s at 4.5 moves the player to x 0.9 and leaves +x as the last direction; one Queen
        // then dashes 10 to x 10.9, and a second stops at x 14, two short of the wall.
        Run("axes 1 0", "wait 0.2", "axes 0 0", "wait 0.1");
        Play("Queens");
        Assert.Equal(10.9f, Player.transform.position.x, 0.01);
        Play("Queens");
        Assert.Equal(14, Player.transform.position.x, 0.01);
    }

    [Fact]
    public void KingsPlaceOneFortressForTenSeconds()
    {
        Play("Kings");
        // Further right clicks must leave exactly one fortress clone, and after ten seconds both
        // the fortress and the Kings card must be gone.
        Run("press Mouse1", "press Mouse1");
        Assert.Single(All<Transform>(), transform => transform.gameObject.name == "Fortress(Clone)");
        Run("wait 10");
        Assert.False(Shown("Fortress(Clone)") || Shown("Kings(Clone)"));
    }

    [Fact]
    public void SpecialCardShowsAPictureAtThePlayerForTwoSeconds()
    {
        GameObject card = Play("SpecialCard");
        // The picture is found by its name prefix; it must sit at the player's position and vanish
        // between 1.9 and 2.1 s, along with the card.
        Transform picture = All<Transform>().Single(transform => transform.gameObject.name.StartsWith("Picture"));
        Assert.Equal(Player.transform.position, picture.position);
        Run("wait 1.9");
        Assert.True(Shown(picture.gameObject.name));
        Run("wait 0.2");
        Assert.False(Shown(picture.gameObject.name) || Shown(card.name));
    }
}
