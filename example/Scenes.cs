using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds in code the scenes that the scripts load, as Unity's scene files would, with blank art
// and named blank sounds.
public static class Scenes
{
    public const int WallsLayer = 6, EnemiesLayer = 7;

    public static void Register()
    {
        SceneManager.Register("IntroScreen", () => Menu(true));
        SceneManager.Register("LostScene", () => Menu(false));
        SceneManager.Register("FinalScene", Arena);
        SceneManager.Register("CardDeck", Deck);
        SceneManager.Register("DropdownSample", Dropdowns);
    }

    static void Menu(bool isStartScreen)
    {
        var intro = new GameObject("Canvas").AddComponent<IntroScreen>();
        Set(intro, "isStartScreen", isStartScreen);
        Set(intro, "StartB", MakeButton("StartB", intro.OnStartB));
        Set(intro, "QuitB", MakeButton("QuitB", intro.OnQuitB));
        if (isStartScreen)
        {
            Set(intro, "CreditB", MakeButton("CreditB", intro.OnCreditB));
            Set(intro, "TutorialB", MakeButton("TutorialB", intro.OnTutorialB));
            Set(intro, "BackB", MakeButton("BackB", intro.OnBackB));
            Set(intro, "Credits", new GameObject("Credits").AddComponent<Image>());
            Set(intro, "Tutorial", new GameObject("Tutorial").AddComponent<Image>());
        }
    }

    static void Arena()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;

        // Walls just outside the spawn area (x -12..14, y -20..18): circles so large that their
        // edges are nearly straight there.
        foreach (Vector2 centre in new[] { new Vector2(10016, -1), new Vector2(-10015, -1), new Vector2(1, 10020), new Vector2(1, -10023) })
        {
            var wall = Make("Wall", centre.x, centre.y);
            wall.layer = WallsLayer;
            wall.AddComponent<CircleCollider2D>().radius = 10000;
        }

        var player = Body("Player", "Player", 0.5f, false);
        player.AddComponent<Animator>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.pivot = Make("Pivot", 0, 0, player.transform);
        movement.top = Make("top", 1, 0, movement.pivot.transform);
        movement._hpBar = new GameObject("HpBar").AddComponent<Image>();
        movement._walls = 1 << WallsLayer;
        movement.bulletPrefab = MakeBullet("Bullet", 12, "shot");
        movement.audioSource = player.GetComponent<AudioSource>();
        movement.audioClips = new[] { Clip("hit") };

        var game = new GameObject("GameManager").AddComponent<GameThing>();
        game.snail = MakeEnemy<Snail>("Snail", "bite").gameObject;
        game.pig = MakeEnemy<Pig>("Pig", "pig attack").gameObject;
        var penguin = MakeEnemy<Penguin>("Penguin", "penguin");
        penguin._enemyBullet = MakeBullet("EnemyBullet", 8, "enemy shot");
        game.penguin = penguin.gameObject;
        game.audioSource = game.gameObject.AddComponent<AudioSource>();
        game.audioClips = new[] { Clip("wave") };
        game.scoreText = new GameObject("Score").AddComponent<TextMeshProUGUI>();
        game.waveText = new GameObject("Wave").AddComponent<TextMeshProUGUI>();

        var hand = new GameObject("Hand").AddComponent<CardController>();
        hand.cardSlotPositions = Enumerable.Range(0, 6).Select(i => Make("Slot" + i, -6.25f + 2.5f * i, -8).transform).ToArray();
        hand.audioSource = hand.gameObject.AddComponent<AudioSource>();
        hand.audioClips = new[] { Clip("card") };
        var spades = MakeCard<SpadeCard>("Spades", 3);
        spades._enemyLayerMask = 1 << EnemiesLayer;
        var jacks = MakeCard<JackCard>("Jacks");
        jacks._enemies = 1 << EnemiesLayer;
        var kings = MakeCard<KingCard>("Kings");
        kings._fortress = Engine.Prefab(Sprite("Fortress"));
        var special = MakeCard<VelsatiaCard>("SpecialCard");
        special.picture = new[] { Engine.Prefab(Sprite("Picture1")), Engine.Prefab(Sprite("Picture2")) };
        hand.allCards = new List<GameObject>
        {
            MakeCard<HeartCard>("Hearts", 5).gameObject, MakeCard<ClubCard>("Clubs", 3).gameObject,
            MakeCard<DiamondCard>("Diamonds", 4).gameObject, spades.gameObject, MakeCard<AceCard>("Aces").gameObject,
            jacks.gameObject, MakeCard<QueenCard>("Queens").gameObject, kings.gameObject, special.gameObject,
        };
    }

    static void Deck()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.cardSlots = new Transform[6];
        manager.availableCardSlots = new bool[6];
        for (int i = 0; i < 6; i++)
        {
            if (i < manager.cardsInHand.Length)
            {
                manager.cardsInHand[i] = Make("HandCard" + i, 200 + 150 * i, 100);
                Make("Image" + i, 200 + 150 * i, 100, manager.cardsInHand[i].transform).AddComponent<Image>();
            }
            manager.cardSlots[i] = Make("CardSlot" + i, 200 + 150 * i, 300).transform;
            manager.availableCardSlots[i] = true;
        }
        for (int i = 0; i < 8; i++)
        {
            var card = new GameObject("DeckCard" + i).AddComponent<CardBehaviour>();
            card.gameObject.SetActive(false);
            manager.cardDeck.Add(card);
        }
    }

    static void Dropdowns()
    {
        var sample = new GameObject("DropdownSample").AddComponent<DropdownSample>();
        Set(sample, "text", new GameObject("Text").AddComponent<TextMeshProUGUI>());
        Set(sample, "dropdownWithoutPlaceholder", new GameObject("Dropdown").AddComponent<TMP_Dropdown>());
        var withPlaceholder = new GameObject("DropdownWithPlaceholder").AddComponent<TMP_Dropdown>();
        withPlaceholder.value = -1;
        Set(sample, "dropdownWithPlaceholder", withPlaceholder);
        MakeButton("Button", sample.OnButtonClick);
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static GameObject Sprite(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<SpriteRenderer>();
        return gameObject;
    }

    static GameObject Body(string name, string tag, float radius, bool isTrigger)
    {
        var gameObject = Sprite(name);
        gameObject.tag = tag;
        gameObject.AddComponent<Rigidbody2D>();
        var collider = gameObject.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        gameObject.AddComponent<AudioSource>();
        return gameObject;
    }

    static GameObject MakeBullet(string tag, float speed, string sound)
    {
        var bullet = Body(tag, tag, 0.1f, true).AddComponent<Bulletbehaviour>();
        bullet.bulletspeed = speed;
        bullet.audioSource = bullet.GetComponent<AudioSource>();
        bullet.audioClips = new[] { Clip(sound) };
        return Engine.Prefab(bullet.gameObject);
    }

    static T MakeEnemy<T>(string name, string sound) where T : Enemy, new()
    {
        var enemy = Body(name, "Enemy", 0.5f, false);
        enemy.layer = EnemiesLayer;
        enemy.AddComponent<Animator>();
        var script = enemy.AddComponent<T>();
        Set(script, "audioSource", enemy.GetComponent<AudioSource>());
        Set(script, "audioClips", new[] { Clip(sound) });
        Engine.Prefab(enemy);
        return script;
    }

    static T MakeCard<T>(string tag, int value = 0) where T : MonoBehaviour, new()
    {
        var card = Sprite(tag);
        card.tag = tag;
        var script = card.AddComponent<T>();
        if (script is Card suit)
        {
            suit.cardValue = value;
        }
        Engine.Prefab(card);
        return script;
    }

    static Button MakeButton(string name, UnityAction onClick)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // What Unity's serializer does for the fields that a scene sets.
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }
}
