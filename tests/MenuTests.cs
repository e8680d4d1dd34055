/*
 * Covers the scenes outside the arena: the intro menu, the lost screen, the card deck sample and
 * the dropdown sample. Each class loads its scene through the Play base and drives it with click,
 * scroll, press and select commands. AssertShown checks a fixed list of seven names both ways:
 * each name passed must be present among active objects, and each other name must be absent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroScreenTests : Play
{
    public IntroScreenTests() : base("IntroScreen")
    {
    }

    void AssertShown(params string[] names)
    {
        foreach (string name in new[] { "StartB", "QuitB", "CreditB", "TutorialB", "BackB", "Credits", "Tutorial" })
        {
            Assert.True(Shown(name) == System.Array.IndexOf(names, name) >= 0, name);
        }
    }

    [Fact]
    public void MenuShowsCreditsAndTutorialAndStartsTheGame()
    {
        AssertShown("StartB", "QuitB", "CreditB", "TutorialB");
        Run("click CreditB");
        AssertShown("Credits", "BackB");
        Run("click BackB", "click TutorialB");
        AssertShown("Tutorial", "BackB");
        Run("click BackB");
        AssertShown("StartB", "QuitB", "CreditB", "TutorialB");
        Run("click QuitB");
        // Quit stops the host, yet the host keeps taking commands, and Start then loads
        // FinalScene.
        Assert.False(host.running);
        Run("click StartB");
        Assert.Equal("FinalScene", Scene);
    }

    [Fact]
    public void LostScreenOffersStartAndQuit()
    {
        // The lost scene is loaded directly and given 0.1 s before its buttons are checked.
        Run("load LostScene", "wait 0.1");
        AssertShown("StartB", "QuitB");
        Run("click QuitB");
        Assert.False(host.running);
        Run("click StartB");
        Assert.Equal("FinalScene", Scene);
    }
}

public class DeckTests : Play
{
    public DeckTests() : base("CardDeck")
    {
    }

    [Fact]
    public void SpaceDealsFromTheDeckAndTheWheelRaisesTheCurrentHandCard()
    {
        var manager = Find<GameManager>();
        // Raised reads the Image under hand slot i; a y of 150 marks the selected slot and 100 the
        // others.
        Image Raised(int i) => manager.cardsInHand[i].GetComponentInChildren<Image>();
        Assert.Equal(150, Raised(0).transform.position.y);
        Run("press Space", "press Space");
        // Two Space presses deal two cards and leave 6, so the deck began with 8.
        Assert.Equal(6, manager.cardDeck.Count);
        Assert.Equal(2, All<CardBehaviour>().Length);
        for (int i = 0; i < 2; i++)
        {
            Transform dealt = manager.cardSlots[i].gameObject.GetComponentInChildren<CardBehaviour>().transform;
            Assert.Equal(manager.cardSlots[i].position, dealt.position);
            Assert.Equal(25 - 10 * i, Host.Turn(dealt), 0.01);
            Assert.False(manager.availableCardSlots[i]);
        }
        Run("scroll -1");
        Assert.Equal(new[] { 100f, 150f }, new[] { Raised(0).transform.position.y, Raised(1).transform.position.y });
        Run("scroll 1");
        Assert.Equal(new[] { 150f, 100f }, new[] { Raised(0).transform.position.y, Raised(1).transform.position.y });
        Run("scroll -1", "scroll -1", "scroll -1", "scroll -1", "scroll -1");
        // Five more steps right from slot 1 leave slot 4 raised, not slot 6.
        Assert.Equal(150, Raised(4).transform.position.y);
        Run("scroll 1", "scroll 1", "scroll 1", "scroll 1");
        // Four steps back reach slot 0, and the right click there frees slot 0.
        Run("press Mouse1");
        Assert.True(manager.availableCardSlots[0]);
    }
}

public class DropdownTests : Play
{
    public DropdownTests() : base("DropdownSample")
    {
    }

    [Fact]
    public void ButtonShowsBothValuesOnlyOnceThePlaceholderDropdownHasOne()
    {
        var text = Find<TextMeshProUGUI>();
        // With only the first dropdown chosen the error shows; once the placeholder dropdown has
        // value 2, the text lists both values as 1 - 2.
        Run("select Dropdown 1", "click Button");
        Assert.Equal("Error: Please make a selection", text.text);
        Run("select DropdownWithPlaceholder 2", "click Button");
        Assert.Equal("Selected values:\n1 - 2", text.text);
    }
}
