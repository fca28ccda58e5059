/*
 * Creates the game's content from code and hands it to Host. register first adds the shared
 * assets: the milk bottle, the bottle-pop clips, and the power-up prefabs with their store Items.
 * It then registers one builder per scene name, and Host calls a builder to fill its scene. Each
 * builder creates that scene's objects and wires them into controller fields, setting the sound
 * fields by name through reflection. Prefabs a scene needs, such as the goat, wolf, particles and
 * item template, go through Host.asset, and the store scene finds the Items again with
 * Resources.LoadAll.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the real game keeps in scene and asset files, and registers it with the
/// engine stand-in: the scenes in build order, the prefabs and clips the scripts load, and the
/// store's items. The art is blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index i pairs with builders[i] in register, so a scene that is added or moved needs its
    /// builder in the same place; Title, at index 0, comes first in build order.
    /// </summary>
    public static readonly string[] names = { "Title", "Game", "Store", "Settings", "Instructions", "Continue", "ScoreScene", "RateApp", "TestScene" };

    public static void register()
    {
        // Registered under the path MilkStuff/Milk, which is the path scripts load it by; milk()
        // only builds the object.
        Host.asset(milk(), "MilkStuff/Milk");
        for (int i = 1; i <= 3; i++)
        {
            // i from 1 to 3 makes BottlePop1 to BottlePop3, each 0.3 seconds long, at
            // MilkStuff/BottlePop/BottlePop1 and so on.
            Host.asset(new AudioClip("BottlePop" + i) { length = 0.3f }, "MilkStuff/BottlePop/BottlePop" + i);
        }
        // Each call makes one power-up prefab and its store item, priced here from 10 to 50.
        item("Shield", "Sheild", 10, "A wolf that reaches the goat is stopped once.");
        item("Freeze", "Time", 20, "Freezes the wolves for a while.");
        item("Double", "Double", 30, "Doubles the score for a while.");
        item("Nuke", "Nuke", 50, "The goat screams and every wolf dies.");
        // Decoy's PowerUp is kept so that its extra prefab can be attached below.
        PowerUp decoy = item("Decoy", "Decoy", 25, "A milk bomb that the wolves chase until it explodes.");
        // The boomer, tagged PowerUpExtra, is passed through Host.asset, and what that returns
        // becomes decoy's PowerUpExtras.
        GameObject boomer = new GameObject("MilkBoomer", typeof(Animator), typeof(milkBoomer)) { tag = "PowerUpExtra" };
        decoy.PowerUpExtras = Host.asset(boomer);
        // Instructions, ScoreScene and TestScene share buttons, so they hold nothing but the
        // Buttons object; this array must be at least as long as names, or the loop below throws
        // IndexOutOfRangeException.
        Action[] builders = { title, game, store, settings, buttons, continueScene, buttons, rateApp, buttons };
        for (int i = 0; i < names.Length; i++)
        {
            Host.addScene(names[i], builders[i]);
        }
    }

    private static void title()
    {
        // One clip serves both as the AudioSource's clip and as SoundBuddy.menuSong.
        AudioClip menuSong = new AudioClip("menuSong");
        GameObject music = new GameObject("Music", typeof(AudioSource));
        music.GetComponent<AudioSource>().clip = menuSong;
        SoundBuddy soundBuddy = music.AddComponent<SoundBuddy>();
        soundBuddy.menuSong = menuSong;
        soundBuddy.ShopSong = new AudioClip("shopSong");
        soundBuddy.safeLevels = new[] { "Title", "Store", "Settings", "Instructions" };
        // Only the Title scene gets the PlayGames object.
        new GameObject("PlayGames", typeof(PlayGamesScript));
        buttons();
    }

    /// <summary>
    /// the buttons of a scene, which move between scenes, quit, rate and show the leaderboard
    /// </summary>
    private static void buttons()
    {
        // Every scene built with this gets one object named Buttons, the name the tests click
        // through, as in "click Buttons createLeaderboardUI".
        new GameObject("Buttons", typeof(ButtonBuddy));
    }

    private static void continueScene()
    {
        // GameOverTests treat any live ContinueBuddy as the Continue screen being up.
        new GameObject("Continue", typeof(ContinueBuddy));
    }

    private static void rateApp()
    {
        // Named Rate so the tests can tell the rating prompt apart from Buttons, which carries the
        // same script.
        new GameObject("Rate", typeof(ButtonBuddy));
    }

    private static void game()
    {
        Camera cam = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>();
        // The controller's own AudioSource is the one assigned to gc.audioSource.
        GameObject controller = new GameObject("GameController", typeof(AudioSource));
        GameController gc = controller.AddComponent<GameController>();
        gc.cam = cam;
        gc.audioSource = controller.GetComponent<AudioSource>();
        // The particle object goes through Host.asset, and gc.ps is the ParticleSystem on what
        // that returns.
        gc.ps = Host.asset(new GameObject("HitParticles", typeof(ParticleSystem))).GetComponent<ParticleSystem>();
        gc.scoreText = text("Score", "Score: 0");
        gc.waveCompleteText = text("WaveCompleteText", "");
        gc.continueTap = text("ContinueTap", "Tap To Continue");
        // goat() and wolf() both pass their objects through Host.asset and hand back what it
        // returns.
        gc.player = goat();
        // These screens start inactive.
        gc.freezeScreen = hidden("FreezeScreen");
        gc.moneyScreen = hidden("MoneyScreen");
        // These two animators start with WaveActive already true.
        gc.waveCompleteScreen = activeAnimator("WaveCompleteScreen");
        gc.daytimeBackground = activeAnimator("Background");
        gc.waveManager = new GameObject("WaveManager").AddComponent<WaveManager>();
        gc.waveManager.enemy = wolf();
        // GetField finds public fields by exact name, so each string must name a public
        // GameController field; otherwise GetField returns null and SetValue throws
        // NullReferenceException.
        foreach (string clip in new[] { "waveCompleteSound", "goatCapturedScream", "stopTime", "startTime" })
        {
            typeof(GameController).GetField(clip).SetValue(gc, new AudioClip(clip));
        }
        // Fills hitSound1 through hitSound10 the same way, each clip named like its field.
        for (int i = 1; i <= 10; i++)
        {
            typeof(GameController).GetField("hitSound" + i).SetValue(gc, new AudioClip("hitSound" + i));
        }
        gc.milkImage = new GameObject("MilkImage", typeof(Image)).GetComponent<Image>();
        text("MilkCount", "", gc.milkImage.gameObject);
        // Hidden only after MilkCount is parented under it, so the text is inactive in the
        // hierarchy too.
        gc.milkImage.gameObject.SetActive(false);
        gc.milkImageLocation = new GameObject("MilkImageLocation");
        gc.milkImageLocation.transform.position = new Vector3(0.5f, 9.5f);
        gc.touchIcon = hidden("TouchIcon");
        gc.firstWolfStart = new GameObject("FirstWolfStart").transform;
        gc.ninaPanel = hidden("NinaPanel");
        // Parented under the hidden NinaPanel, so it is active in the hierarchy only while the
        // panel is.
        gc.ninaHelpText = text("NinaHelpText", "", gc.ninaPanel);
        gc.rainbow = new GameObject("Rainbow", typeof(Image));
        // A fill of 0 starts the rainbow empty.
        gc.rainbow.GetComponent<Image>().fillAmount = 0;
        gc.pauseMenu = hidden("PauseMenu");
        gc.pauseButton = new GameObject("PauseButton");
        // The kill zone covers the banner at the top of the screen.
        float height = cam.orthographicSize * 2, width = height * cam.aspect;
        GameObject zone = new GameObject("KillZone", typeof(BoxCollider2D), typeof(killZone));
        // orthographicSize is half the view height, so with a size of 5 and an aspect of 0.5625,
        // height is 10 and width is 5.625. The zone then centres at (2.8125, 10 - bannerHeight/2),
        // and with the box size set below it spans x from 0 to width and y from height -
        // bannerHeight to height.
        zone.transform.position = new Vector3(width / 2, height - GameController.bannerHeight / 2);
        BoxCollider2D box = zone.GetComponent<BoxCollider2D>();
        box.size = new Vector2(width, GameController.bannerHeight);
        // A trigger, so it reports overlaps without pushing anything.
        box.isTrigger = true;
        new GameObject("AnimationClips", typeof(AnimationClips));
    }

    private static void store()
    {
        StoreController store = new GameObject("Store", typeof(AudioSource)).AddComponent<StoreController>();
        store.audioSource = store.GetComponent<AudioSource>();
        // The same reflection fill as in game, against StoreController's public fields.
        foreach (string clip in new[] { "enterStore", "noClip", "yesClip", "itemClickedClip", "itemPurchasedClip" })
        {
            typeof(StoreController).GetField(clip).SetValue(store, new AudioClip(clip));
        }
        // Finds the five Item assets that item() registered under Items/, so register must have
        // run before this builder.
        store.items = Resources.LoadAll<Item>("Items");
        store.content = new GameObject("Content", typeof(RectTransform));
        store.currencyText = text("Currency", "");
        GameObject template = new GameObject("ItemTemplate", typeof(RectTransform), typeof(Image));
        template.GetComponent<RectTransform>().sizeDelta = new Vector2(900, 300);
        template.GetComponent<Image>().sprite = new Sprite();
        ItemTemplate itemTemplate = template.AddComponent<ItemTemplate>();
        itemTemplate.itemImage = image("ItemImage", template);
        itemTemplate.milkImage = image("MilkIcon", template);
        itemTemplate.itemName = text("ItemName", "", template);
        itemTemplate.price = text("Price", "", template);
        itemTemplate.description = text("Description", "", template);
        itemTemplate.purchasedText = text("PurchasedText", "Purchased", template);
        itemTemplate.unlockedText = text("UnlockedText", "Unlocked", template);
        // The template, with its child image and text parts, goes through Host.asset, and the
        // store keeps what that returns.
        store.itemTemplate = Host.asset(itemTemplate);
        GameObject clicked = new GameObject("ClickedItem");
        ClickedItemController clickedItem = clicked.AddComponent<ClickedItemController>();
        clickedItem.yesButton = new GameObject("Yes");
        // Yes and No are children of the panel, so hiding the panel below hides them too.
        clickedItem.yesButton.transform.SetParent(clicked.transform);
        clickedItem.noButton = new GameObject("No");
        clickedItem.noButton.transform.SetParent(clicked.transform);
        clickedItem.itemImage = image("ClickedItemImage", clicked);
        clickedItem.itemName = text("ClickedItemName", "", clicked);
        clickedItem.price = text("ClickedItemPrice", "", clicked);
        clicked.SetActive(false);
        store.clickedItemController = clickedItem;
        buttons();
    }

    private static void settings()
    {
        SettingsController settings = new GameObject("Settings").AddComponent<SettingsController>();
        settings.musicOn = new Sprite { name = "musicOn" };
        settings.musicOff = new Sprite { name = "musicOff" };
        settings.fxOn = new Sprite { name = "fxOn" };
        settings.fxOff = new Sprite { name = "fxOff" };
        Toggle toggle = new GameObject("MusicToggle").AddComponent<Toggle>();
        // The toggle's graphic is its child Checkmark image.
        toggle.graphic = image("Checkmark", toggle.gameObject);
        buttons();
    }

    /// <summary>
    /// a power-up prefab with the tag that GameController.hitSomething knows it by, and its store item
    /// </summary>
    private static PowerUp item(string name, string tag, int price, string description)
    {
        // The prefab is named like ShieldPowerUp and carries the given tag.
        GameObject prefab = new GameObject(name + "PowerUp", typeof(SpriteRenderer)) { tag = tag };
        trigger(prefab, 0.4f);
        PowerUp powerUp = Host.asset(prefab).AddComponent<PowerUp>();
        Item item = ScriptableObject.CreateInstance<Item>();
        // The asset name and the shown itemName are one string, which also forms the path
        // Items/name below.
        item.name = item.itemName = name;
        item.price = price;
        item.singlePurchase = true;
        item.description = description;
        item.itemImage = new Sprite();
        // Links the store item to the PowerUp added to what Host.asset returned for the prefab.
        item.pairedPowerUp = powerUp;
        Host.asset(item, "Items/" + name);
        return powerUp;
    }

    private static Player goat()
    {
        GameObject goat = new GameObject("Goat", typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer)) { tag = "Player" };
        trigger(goat, 0.4f);
        // The shield sound sits on a child object and does not play by itself, since playOnAwake
        // is off.
        GameObject shield = new GameObject("Shield", typeof(AudioSource));
        shield.GetComponent<AudioSource>().clip = new AudioClip("shield");
        shield.GetComponent<AudioSource>().playOnAwake = false;
        shield.transform.SetParent(goat.transform);
        Player player = goat.AddComponent<Player>();
        player.rb = goat.GetComponent<Rigidbody2D>();
        player.anim = goat.GetComponent<Animator>();
        return Host.asset(player);
    }

    private static Enemy wolf()
    {
        GameObject wolf = new GameObject("Wolf", typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer)) { tag = "Enemy" };
        // The wolf's trigger radius, 0.3, is smaller than the goat's 0.4.
        trigger(wolf, 0.3f);
        return Host.asset(wolf.AddComponent<Enemy>());
    }

    private static GameObject milk()
    {
        GameObject bottle = new GameObject("Milk", typeof(Rigidbody2D), typeof(AudioSource)) { tag = "Milk" };
        bottle.GetComponent<AudioSource>().playOnAwake = false;
        trigger(bottle, 0.3f);
        bottle.AddComponent<Milk>().myRb = bottle.GetComponent<Rigidbody2D>();
        return bottle;
    }

    private static void trigger(GameObject go, float radius)
    {
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = true;
    }

    private static Text text(string name, string value, GameObject parent = null)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        text.text = value;
        // With no parent, SetParent(null) leaves the text at the root.
        text.transform.SetParent(parent?.transform);
        return text;
    }

    private static Image image(string name, GameObject parent)
    {
        Image image = new GameObject(name).AddComponent<Image>();
        // Unlike text, this needs a parent: a null parent throws NullReferenceException here.
        image.transform.SetParent(parent.transform);
        return image;
    }

    private static GameObject hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// an animator whose controller starts with WaveActive on
    /// </summary>
    private static Animator activeAnimator(string name)
    {
        Animator animator = new GameObject(name).AddComponent<Animator>();
        animator.SetBool("WaveActive", true);
        return animator;
    }
}
