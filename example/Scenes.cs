/*
 * The host's part of Unity's scene files, which are not written: lays out each scene's objects,
 * components, Inspector values and button wiring when the game loads it. Art is a blank
 * placeholder: a sprite is just a named sprite.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] buildOrder = { "SampleScene", "MapScene", "LevelOnePlayingScene", "LevelTwoPlayingScene", "ChallengeOneScene", "LevelThreePlayingScene", "LevelFourPlayingScene", "ChallengeTwoScene", "LevelFivePlayingScene", "ChallengeThreeScene", "CastleScene", "WinScene" };
    static readonly string[] ordinals = { "One", "Two", "Three", "Four" };
    const int platformLayer = 8;

    public static void Lay(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "SampleScene")
        {
            StartGame menu = New("Menu").AddComponent<StartGame>();
            Click("Start", null, menu.Start_Game);
            Click("Quit", null, menu.Quit_Game);
        }
        else if (scene.name == "MapScene")
        {
            Map();
        }
        else if (scene.name.StartsWith("Level"))
        {
            Level(scene.name);
        }
        else if (scene.name.StartsWith("Challenge"))
        {
            Challenge();
        }
        else if (scene.name == "CastleScene")
        {
            New("Castle").AddComponent<WinCoins>();
        }
        else
        {
            Click("Map", null, New("Win").AddComponent<Win>().GoToMap);
        }
    }

    static void Map()
    {
        LoadLevels map = New("Map").AddComponent<LoadLevels>();
        Click("L1", null, map.levelOne);
        map.L2Button = Click("L2", null, map.levelTwo);
        map.C1Button = Click("C1", null, map.ChallengeOne);
        map.L3Button = Click("L3", null, map.levelThree);
        map.L4Button = Click("L4", null, map.levelFour);
        map.C2Button = Click("C2", null, map.ChallengeTwo);
        map.L5Button = Click("L5", null, map.levelFive);
        map.C3Button = Click("C3", null, map.ChallengeThree);
        map.endButton = Click("End", null, map.Castle);
        Click("Back", null, map.BackToStart);
    }

    static void Level(string name)
    {
        bool boxes = name == "LevelOnePlayingScene" || name == "LevelTwoPlayingScene";
        LayerMask platforms = new LayerMask { value = 1 << platformLayer };
        AudioSource music = New("Music").AddComponent<AudioSource>();
        New("AudioCoin").AddComponent<AudioSource>();

        GameObject player = Solid("Player", "Player", 0f, 0f, 1f, 1f, 0).gameObject;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        PlayerController controller = player.AddComponent<PlayerController>();
        Set(controller, "speed", 3f);
        Set(controller, "JumpForce", 7f);
        Set(controller, "platformLayerMask", platforms);
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        Inventory inventory = player.AddComponent<Inventory>();
        Set(player.AddComponent<EnemiesAttack>(), "platformLayerMask", platforms);
        MonoBehaviour view = boxes ? player.AddComponent<BoxView>() : player.AddComponent<FlagView>();
        if (name == "LevelOnePlayingScene")
        {
            player.AddComponent<PlayerPref1>();
        }
        else
        {
            player.AddComponent<PlayerPref2>();
        }

        Solid("Ground", "Ground", 50f, -1.5f, 130f, 1f, platformLayer);
        Solid("Platform", "Ground", 0f, 2f, 4f, 0.5f, platformLayer);
        Item<KeyCollectable>("Key", 3f);
        Item<DiamondCollectable>("Diamond", 5f);
        for (int i = 1; i <= 25; i++)
        {
            Item<CoinCollectable>("Coin" + i, 5f + 2f * i);
        }
        string[] boxTags = { "Box", "Box2", "Box4", "Box6" };
        for (int i = 0; i < 4; i++)
        {
            Solid("Box" + (i + 1), boxTags[i], 10f + 20f * i, 2f, 1f, 1f, platformLayer);
        }
        Solid("Exit", "Exit", 100f, 0f, 1f, 2f, 0);
        GameObject worm = Solid("Worm", "Worm", 15f, -0.75f, 1f, 0.5f, 0).gameObject;
        worm.AddComponent<WormMovement>();
        worm.AddComponent<Rigidbody2D>();
        Solid("Enemy", "Enemy", 25f, -0.5f, 1f, 1f, 0).gameObject.AddComponent<Rigidbody2D>();
        Solid("Thorn", "thron", 35f, -0.75f, 1f, 0.5f, 0);
        if (!boxes)
        {
            string[] colours = { "yellow", "blue", "green", "red" };
            string[] sprites = { "Yflag1", "Bflag2", "Gflag3", "Rflag4" };
            for (int i = 0; i < 4; i++)
            {
                SpriteRenderer flag = New("Flag" + (i + 1)).AddComponent<SpriteRenderer>();
                flag.sprite = Art("white flag");
                Set(view, "Flag" + (i + 1), flag);
                Set(view, sprites[i], Art(colours[i] + " flag"));
            }
        }

        Image heart = New("Heart").AddComponent<Image>();
        heart.sprite = health.fullHeart = Art("full heart");
        health.halfHeart = Art("half heart");
        health.emptyHeart = Art("empty heart");
        health.heart = heart;
        inventory.coincounter = Text("CoinCounter", null, "x0");
        inventory.diamondcounter = Text("DiamondCounter", null, "x0");
        inventory.keycounter = boxes ? Text("KeyCounter", null, "x0") : null;
        Arrow("Left", controller.leftArrow, controller.stop);
        Arrow("Right", controller.rightArrow, controller.stop);
        Arrow("Jump", controller.jumpArrow, controller.stop);

        backToLevel back = New("Canvas").AddComponent<backToLevel>();
        back.mSource = music;
        GameObject info = Panel("InfoUI");
        Set(view, "ExitButton", Click("ExitButton", info, back.YouWin));
        GameObject[] videos = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            videos[i] = Panel("Video" + ordinals[i] + "UI");
            Click("Back", videos[i], back.back);
        }
        foreach (MonoBehaviour panels in new MonoBehaviour[] { view, back })
        {
            for (int i = 0; i < 4; i++)
            {
                Set(panels, "Video" + ordinals[i] + "UI", videos[i]);
            }
            Set(panels, "InfoUI", info);
        }
        controller.InfoUI = info;
        controller.GameOverUI = health.GameOverUI = GameOver();
    }

    static void Challenge()
    {
        GameObject timerObject = New("Timer");
        Timer timer = timerObject.AddComponent<Timer>();
        Image fill = New("Fill", timerObject).AddComponent<Image>();
        Set(timer, "uiFill", fill);
        Set(timer, "uiText", Text("Seconds", timerObject, ""));
        timer.t = 20f;
        GameObject challenge = New("Challenge");
        StartChallenge quiz = challenge.AddComponent<StartChallenge>();
        challenge.AddComponent<PlayerPref2>();
        timer.gameObject = challenge;
        quiz.Timer = timerObject;

        for (int i = 1; i <= 50; i++)
        {
            GameObject question = New(i.ToString());
            New("Image", question).AddComponent<Image>().sprite = Art("question " + i);
            Click("A", question, quiz.check).gameObject.tag = "True";
            Click("B", question, quiz.check).gameObject.tag = "False";
            Click("C", question, quiz.check).gameObject.tag = "False";
        }
        quiz.Cards = New("Cards");
        for (int i = 1; i <= 5; i++)
        {
            Click("Card" + i, quiz.Cards, quiz.view, timer.starttimer);
        }
        quiz.PW = New("PW");
        for (int i = 1; i <= 5; i++)
        {
            Set(quiz, "password" + i, Text("Password" + i, quiz.PW, "_"));
        }
        quiz.Password = New("Password");
        quiz.OpenDoor = Click("OpenDoor", null, quiz.opendoor);
        quiz.Hint = Click("Hint", null, quiz.Hint_fun).gameObject;
        quiz.HintUI = Panel("HintUI");
        Click("Back", quiz.HintUI, quiz.back);
        Click("NewQuestion", quiz.HintUI, quiz.NewQuestion);
        Click("Solve", quiz.HintUI, quiz.SolveQuestion);
        quiz.coincounter = Text("HintCoins", quiz.HintUI, "x0");
        quiz.diamondcounter = Text("HintDiamonds", quiz.HintUI, "x0");
        quiz.GameOverUI = GameOver();
        quiz.Opendoor1 = New("Door1").AddComponent<SpriteRenderer>();
        quiz.Opendoor2 = New("Door2").AddComponent<SpriteRenderer>();
        quiz.Opendoor1.sprite = quiz.Opendoor2.sprite = Art("closed door");
        quiz.Sdoor1 = quiz.Sdoor2 = Art("open door");
        quiz.TrueScorce = New("RightSound").AddComponent<AudioSource>();
        quiz.WrongScorce = New("WrongSound").AddComponent<AudioSource>();
    }

    static GameObject GameOver()
    {
        GameObject over = Panel("GameOverUI");
        TryAgain again = over.AddComponent<TryAgain>();
        again.TryAgainUI = over;
        Click("TryAgain", over, again.tryagain);
        Click("Map", over, again.backToMap);
        return over;
    }

    static GameObject New(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        return made;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static GameObject Panel(string name)
    {
        GameObject panel = New(name);
        panel.AddComponent<Image>().sprite = Art(name);
        return panel;
    }

    static Button Click(string name, GameObject parent, params UnityAction[] calls)
    {
        GameObject made = New(name, parent);
        made.AddComponent<Image>();
        Button button = made.AddComponent<Button>();
        Array.ForEach(calls, button.onClick.AddListener);
        return button;
    }

    // A touch arrow: its pointer down and up run the calls, as an EventTrigger would.
    static void Arrow(string name, UnityAction down, UnityAction up)
    {
        EventTrigger trigger = Click(name, null).gameObject.AddComponent<EventTrigger>();
        trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerDown });
        trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerUp });
        trigger.triggers[0].callback.AddListener(down);
        trigger.triggers[1].callback.AddListener(up);
    }

    static TMP_Text Text(string name, GameObject parent, string text)
    {
        TMP_Text made = New(name, parent).AddComponent<TextMeshProUGUI>();
        made.text = text;
        return made;
    }

    static BoxCollider2D Solid(string name, string tag, float x, float y, float width, float height, int layer)
    {
        GameObject made = New(name);
        made.tag = tag;
        made.layer = layer;
        made.transform.position = new Vector2(x, y);
        BoxCollider2D box = made.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    static void Item<T>(string name, float x) where T : Collectable, new()
    {
        BoxCollider2D item = Solid(name, "Collectable", x, 0f, 0.5f, 0.5f, 0);
        item.isTrigger = true;
        item.gameObject.AddComponent<T>();
    }

    // An Inspector value, as Unity's serializer sets it, private [SerializeField] fields included.
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
