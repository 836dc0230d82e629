/*
 * Builds the game's three scenes as trees of GameObjects. Register maps each scene name to a
 * builder, and Engine.Load calls that builder after clearing the old scene. Each builder creates
 * objects through Make, which also adds them to Engine.objects, then gives them sprites, texts and
 * scripts and sets the scripts' fields to other objects built in the same call. Objects made
 * inactive are skipped when Load wakes the new roots. Their scripts get Awake only when
 * SetActive(true) is later called on them or on an inactive parent.
 */
using UnityEngine;

/// <summary>
/// The game's three scenes, built in code and wired as the engine's scene files would be: the first
/// scene (Splash), Menu and Game. Sprites and fonts are named blanks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A skin's index here is its skin number everywhere below: SkinChildren's child index, the
    /// title index, ClickToChangeSkin.skin, and the DestroyIfNotSkin numbers in BuildGame (1 bee, 2
    /// pizza, 3 space).
    /// </summary>
    static readonly string[] skins = { "arrow", "bee", "pizza", "space" };

    /// <summary>
    /// Must run before Engine.Load, which looks a scene up with the dictionary indexer and throws
    /// KeyNotFoundException for a name not registered here.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Splash"] = BuildSplash;
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Game"] = BuildGame;
    }

    static void BuildSplash()
    {
        GameObject fader = Make("fader", 0, 0);
        // Alpha 0 makes the black fader start fully transparent.
        Sprite(fader, "black").color = new Color(0, 0, 0, 0);
        fader.AddComponent<GameStarter>();
        GameObject start = Make("start", 0, 0);
        start.AddComponent<StartCode>().fader = fader;
        start.AddComponent<Globals>();
        GameObject music = Make("MusicGameObject", 0, 0);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicCode>();
    }

    static void BuildMenu()
    {
        GameObject background = Make("background", 0, 0);
        Sprite(background, "menu-background");
        MenuBg bg = background.AddComponent<MenuBg>();
        // The lawn is a child of background, so its position is background's plus (0, -6).
        bg.lawn = Make("lawn", 0, -6, background.transform);
        Sprite(Make("lawnsprite", 0, 0, bg.lawn.transform), "lawn");
        bg.tiles = Make("tiles", 0, 0, background.transform);
        Sprite(Make("tilesprite", 0, 0, bg.tiles.transform), "tiles");
        // The stars group starts inactive, so Load wakes nothing beneath it.
        bg.stars = Make("stars", 0, 0, background.transform, false);
        Sprite(Make("star", 3, 5, bg.stars.transform), "star");
        Sprite(Make("sun", 6, 6), "sun").gameObject.AddComponent<Spin>().speed = 0.5f;

        TitleCode title = Make("title", 0, 0).AddComponent<TitleCode>();
        // One inactive title per skin, each showing the skin's name in capitals, for example "BEE"
        // for skin 1.
        title.titles = new GameObject[skins.Length];
        for (int skin = 0; skin < skins.Length; skin++)
        {
            title.titles[skin] = Make("title" + skin, 0, 7, null, false);
            Text(title.titles[skin], skins[skin].ToUpper());
        }

        MenuArrowCode arrow = Make("menuarrow", -2.5f, -2.52f).AddComponent<MenuArrowCode>();
        arrow.arrows = SkinChildren(arrow.gameObject, "arrow");

        MenuCode menu = Make("menu", 0, 0).AddComponent<MenuCode>();
        menu.mainmenu = Make("mainmenu", 0, 0);
        // The skins menu sits at y -14, below the main menu at y 0.
        menu.skinsmenu = Make("skinsmenu", 0, -14);
        Transform main = menu.mainmenu.transform;

        // Button names the sprite after the button, so this one shows the sprite "play".
        ClickToScene play = Button<ClickToScene>("play", 2.2f, -0.8f, main);
        play.arrow = arrow;
        FlyIn flyIn = play.gameObject.AddComponent<FlyIn>();
        flyIn.movement = directions.xOnly;
        flyIn.startCoordinates = new Vector2(12, 0);
        flyIn.time = 40;
        play.gameObject.AddComponent<Wiggle>();
        ClickForHighScores highScores = Button<ClickForHighScores>("highscores", 0, 2.9f, main);
        highScores.arrow = arrow;
        BounceIn bounceIn = highScores.gameObject.AddComponent<BounceIn>();
        bounceIn.time = 30;
        bounceIn.initialDelay = 10;
        Button<ClickForMoreGames>("moregames", -2.1f, -6.5f, main).arrow = arrow;
        ClickToSkins skinsButton = Button<ClickToSkins>("skins", 2.2f, -4.2f, main);
        skinsButton.menu = menu;
        // The skins button sets where to 1, and the back button sets it to 3; both share the same
        // menu and arrow.
        skinsButton.where = 1;
        skinsButton.arrow = arrow;
        Text(Make("best", 0, 5, main), "").gameObject.AddComponent<KeepBest>();
        Text(Make("beat", 0, 4.3f, main), "").gameObject.AddComponent<KeepBeat>();
        Button<ClickToFacebook>("facebook", 0, -8, main).gameObject.AddComponent<AlignToSide>().offset = 1;
        AlignToSide right = Button<ClickToWixVersion>("wixversion", 0, -8, main).gameObject.AddComponent<AlignToSide>();
        right.side = sides.right;
        right.offset = 1;
        MuteCode mute = Button<MuteCode>("mute", -6, 8, main);
        mute.playingsprite = Blank("music-on");
        mute.mutedsprite = Blank("music-off");
        Button<WebButtonsCode>("webbuttons", 6, -8, main);

        Transform skinsMenu = menu.skinsmenu.transform;
        ClickToSkins back = Button<ClickToSkins>("back", 0, -6, skinsMenu);
        back.menu = menu;
        back.where = 3;
        back.arrow = arrow;
        // One limit per skin (arrow 5, bee 10, pizza 0, space 15), used for both the choice's
        // scoreLimit and its lock's scoreToBeat so they agree. It holds exactly four entries, so
        // any extra skin needs an extra limit here or the loop indexes past the end.
        int[] scoreLimits = { 5, 10, 0, 15 };
        for (int skin = 0; skin < skins.Length; skin++)
        {
            // Skins 0 to 3 land at x -4.5, -1.5, 1.5 and 4.5, spaced 3 apart.
            ClickToChangeSkin choice = Button<ClickToChangeSkin>("skin" + skin, -4.5f + 3 * skin, 0, skinsMenu);
            choice.skin = skin;
            choice.scoreLimit = scoreLimits[skin];
            choice.bg = bg;
            ShowIfSkin chosen = choice.gameObject.AddComponent<ShowIfSkin>();
            chosen.skin = skin;
            // Each choice's chosen marker is a child placed 1.5 below it.
            chosen.whatToShow = Sprite(Make("chosen" + skin, 0, -1.5f, choice.transform), "chosen").gameObject;
            Sprite(Make("lock" + skin, 0, 0, choice.transform), "lock").gameObject.AddComponent<HideIfScoreBeaten>().scoreToBeat = scoreLimits[skin];
        }
    }

    static void BuildGame()
    {
        GameObject view = Make("camera", 0, 0);
        Camera camera = view.AddComponent<Camera>();
        CameraCode cam = view.AddComponent<CameraCode>();
        // The background is a child of the camera object, so its position follows the camera's.
        SpriteRenderer background = Sprite(Make("background", 0, 0, view.transform), "background");
        cam.bg = background.transform;
        cam.ad = Sprite(Make("ad", 0, -4, view.transform, false), "ad").gameObject;

        GameObject scoreObject = Make("score", 0, 4, view.transform);
        DynamicText scoreText = Text(scoreObject, "0");
        TextCode score = scoreObject.AddComponent<TextCode>();
        score.beeFont = new Font { name = "bee" };
        score.pizzaFont = new Font { name = "pizza" };
        score.spaceFont = new Font { name = "space" };

        GameObject arrowObject = Make("arrow", 0, 0);
        ArrowCode arrow = arrowObject.AddComponent<ArrowCode>();
        arrow.level = 5;
        arrow.score = score;
        // Index 1 is the bee arrow, which gets the two wings, and index 3 is the space arrow,
        // which gets the Spaceship.
        GameObject[] arrows = SkinChildren(arrowObject, "arrow");
        Make("wingL", -0.2f, 0.2f, arrows[1].transform).AddComponent<BeeWing>();
        // The wings sit at x -0.2 and 0.2; only the second sets leftWing to false.
        Make("wingR", 0.2f, 0.2f, arrows[1].transform).AddComponent<BeeWing>().leftWing = false;
        Spaceship ship = arrows[3].AddComponent<Spaceship>();
        ship.arrow = arrow;
        ship.thrust = Blank("thrust");
        ship.nothrust = Blank("no-thrust");

        GameObject spinnerObject = Make("spinner", 0, 2.5f);
        Spinner spinner = spinnerObject.AddComponent<Spinner>();
        spinner.speed = 2;
        spinnerObject.AddComponent<ColorChange>();
        spinner.sound = spinnerObject.AddComponent<AudioSource>();
        spinner.spinners = SkinChildren(spinnerObject, "spinner");
        spinner.arrows = arrows;
        // SkinChildren gave every child a SpriteRenderer, so these lookups on the bee and pizza
        // spinners find one.
        spinner.flower = spinner.spinners[1].GetComponent<SpriteRenderer>();
        spinner.pizza = spinner.spinners[2].GetComponent<SpriteRenderer>();
        spinner.pizzas = new[] { Blank("pizza0"), Blank("pizza1"), Blank("pizza2") };
        // Portal and glow are children of the space spinner, so they show only while it is active.
        spinner.portal = Sprite(Make("portal", 0, 0, spinner.spinners[3].transform), "portal");
        spinner.glow = Sprite(Make("glow", 0, 0, spinner.spinners[3].transform), "glow");
        spinner.bg = background;
        spinner.cam = cam;
        spinner.score = scoreObject;
        spinner.arrowtext = Blank("arrow-unlocked");
        spinner.beetext = Blank("bee-unlocked");
        spinner.spacetext = Blank("space-unlocked");
        spinner.alert = Make("alert", 0, 0, view.transform, false);
        spinner.alert.AddComponent<DestroyOnClick>().whatToDestroy = spinner.alert;
        spinner.alerttext = Sprite(Make("alerttext", 0, 0, spinner.alert.transform), "");
        spinner.getappalert = Sprite(Make("getappalert", 0, 0, view.transform, false), "get-app").gameObject;
        cam.target1 = arrowObject.transform;
        cam.target2 = spinnerObject.transform;
        cam.spinner = spinner;

        // 768 / 40 puts the game-over panel at y 19.2 above the camera object.
        GameObject panel = Make("gameover", 0, 768f / 40f, view.transform);
        GameOverCode gameover = panel.AddComponent<GameOverCode>();
        gameover.cam = cam;
        gameover.sound = panel.AddComponent<AudioSource>();
        gameover.inner = Make("gameoverinner", 0, 0, panel.transform, false);
        Transform inner = gameover.inner.transform;
        // The end score reads scoreText, the same DynamicText the in-game score shows.
        Text(Make("endscore", 0, 2, inner), "").gameObject.AddComponent<KeepScore>().score = scoreText;
        Text(Make("endbest", 0, 1, inner), "").gameObject.AddComponent<KeepBest>();
        Text(Make("endbeat", 0, 0, inner), "").gameObject.AddComponent<KeepBeat>();
        Text(Make("endtip", 0, -1, inner), "GAME OVER").gameObject.AddComponent<ChangeTextToWhite>();
        // Both buttons use ClickToSceneName; only the scene name set on each differs.
        Button<ClickToSceneName>("retry", -2, -3, inner).sceneName = "Game";
        Button<ClickToSceneName>("menu", 2, -3, inner).sceneName = "Menu";
        spinner.gameover = gameover;

        GameObject stars = Make("stars", 0, 0);
        stars.AddComponent<DestroyIfNotSkin>().skinNumber = 3;
        for (int k = 0; k < 4; k++)
            Sprite(Make("star" + k, 3 * k - 4, 2 * k - 3, stars.transform), "star").gameObject.AddComponent<StarCode>().cam = camera;
        GameObject tiles = Make("tiles", 0, 0);
        tiles.AddComponent<DestroyIfNotSkin>().skinNumber = 2;
        Sprite(Make("tilesprite", 0, 0, tiles.transform), "tiles").gameObject.AddComponent<TilesCode>().cam = camera;
        GameObject lawn = Make("lawn", 0, 0);
        lawn.AddComponent<DestroyIfNotSkin>().skinNumber = 1;
        Sprite(Make("lawnsprite", 0, -3, lawn.transform), "lawn").gameObject.AddComponent<LawnCode>().cam = camera;
        for (int k = 0; k < 4; k++)
        {
            // For k = 0 to 3 the flowers sit at (-3, 3), (-1, 1), (1, -1) and (3, -3) relative to
            // the lawn. Each starts with sprite flower0 and gets its own four-sprite array.
            FlowerCode flower = Sprite(Make("flower" + k, 2 * k - 3, 3 - 2 * k, lawn.transform), "flower0").gameObject.AddComponent<FlowerCode>();
            flower.cam = camera;
            flower.flowers = new[] { Blank("flower0"), Blank("flower1"), Blank("flower2"), Blank("flower3") };
        }
    }

    /// <summary>One inactive child a skin, named prefix and the skin's number, with that skin's sprite.</summary>
    static GameObject[] SkinChildren(GameObject parent, string prefix)
    {
        // Child i gets the sprite named skins[i], a dash and the prefix; for example, prefix
        // "spinner" and skin 2 give "pizza-spinner". Every child starts inactive.
        GameObject[] children = new GameObject[skins.Length];
        for (int skin = 0; skin < skins.Length; skin++)
            children[skin] = Sprite(Make(prefix + skin, 0, 0, parent.transform, false), skins[skin] + "-" + prefix).gameObject;
        return children;
    }

    static T Button<T>(string name, float x, float y, Transform parent) where T : Component, new()
    {
        // Returns the added script, not the GameObject, so callers can set its fields directly.
        return Sprite(Make(name, x, y, parent), name).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, so it belongs to the scene
    /// being built as soon as it exists.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Setting parent also adds the object to the parent's children. That makes it removed
        // along with the parent and inactive whenever the parent is inactive.
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        // Deactivating does not wake anything, because the object is not active afterwards.
        if (!active) made.SetActive(false);
        return made;
    }

    static SpriteRenderer Sprite(GameObject owner, string sprite)
    {
        SpriteRenderer renderer = owner.AddComponent<SpriteRenderer>();
        // Blank makes a new Sprite on each call, so two renderers given the same name still hold
        // separate Sprite objects.
        renderer.sprite = Blank(sprite);
        return renderer;
    }

    static DynamicText Text(GameObject owner, string text)
    {
        DynamicText dynamicText = owner.AddComponent<DynamicText>();
        dynamicText.SetText(text);
        return dynamicText;
    }

    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }
}
