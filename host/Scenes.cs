// The game's scenes, built from the scripts' components and wired as the editor wires them
// (serialized fields, persistent listeners). Art and sound are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Memory;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. Engine.Load runs a builder while its building flag is set,
/// so during the build Added wakes no component and SetActive calls nothing. When the builder
/// returns, Engine.Load wakes the components of each new object that is active in the hierarchy, in
/// creation order. Objects made inactive here, such as panels, therefore get no Awake until
/// something activates them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One flag sprite is built per entry, in this order and named "flag_" plus the entry, so
    /// LanguageBtn's flag array has eight elements.
    /// </summary>
    public static readonly string[] Languages = { "English", "German", "Spanish", "Italian", "French", "Portuguese", "Portuguese-Brazil", "Turkish" };
    /// <summary>
    /// A single clip shared by every button's ButtonClickSound and by MenuRoot as its DefaultClip.
    /// </summary>
    static readonly AudioClip click = new AudioClip { name = "click" };

    /// <summary>
    /// Must run before any scene is requested, because Engine.Request logs an error and returns
    /// null for a name missing from Engine.scenes. The Loading scene holds just one object with a
    /// Loading component.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Splash"] = Splash;
        Engine.scenes["MenuMemory"] = MenuMemory;
        Engine.scenes["MemoryGame"] = MemoryGame;
        Engine.scenes["Loading"] = () => new GameObject("Loading").AddComponent<Loading>();
    }

    static void Splash()
    {
        new GameObject("Bootstrap").AddComponent<Bootstrap>();
        GameObject audio = new GameObject("AudioManager");
        AudioSource music = audio.AddComponent<AudioSource>();
        // Two AudioSources on one object: the first becomes AudioManager's musicSource and starts
        // with the first clip, and the second becomes UISource and is kept from playing on awake.
        AudioSource ui = audio.AddComponent<AudioSource>();
        ui.playOnAwake = false;
        // Three blank clips, each named after its title; index 0, "Menu theme", is the one set on
        // the music source.
        AudioManager.MusicClip[] clips = new[] { "Menu theme", "Game theme", "Bonus round" }
            .Select(title => new AudioManager.MusicClip { title = title, clip = new AudioClip { name = title } }).ToArray();
        music.clip = clips[0].clip;
        // Each property name of the anonymous object must match a field of AudioManager, since Set
        // assigns them by reflection.
        Add<AudioManager>(audio, new { musicSource = music, UISource = ui, Clips = clips });
        // One Sounds entry per listed SoundType, each with a clip named after the enum value, e.g.
        // "win".
        Add<PlaySounds>(new GameObject("PlaySounds"), new
        {
            sounds = new[] { SoundType.win, SoundType.lose, SoundType.memoryPair, SoundType.memoryReveal }
                .Select(s => new Sounds { name = s, audioClip = new AudioClip { name = s.ToString() } }).ToArray()
        });
        new GameObject("Quality").AddComponent<Quality>();
        new GameObject("Main Camera").AddComponent<Camera>();
        Transform canvas = Make("Canvas").transform;
        GameObject splash = Make("SplashPanel", canvas);
        Image splashImage = splash.AddComponent<Image>();
        // Splash and SplashImage share the panel; the Image added just before is the one
        // SplashImage receives, together with two sprites.
        Add<Splash>(splash, new { loadingLabel = Label("Loading", splash.transform) });
        Add<SplashImage>(splash, new { splash = splashImage, sprites = new[] { Art("splash"), Art("splash_fr") } });
        GameObject logo = Make("Logo", canvas);
        // Picture makes the logo's own Image, which is passed as logoSprite; the logo and the
        // splash panel are siblings under the canvas.
        Add<Logo>(logo, new { logoSprite = Picture(logo, "logo"), nextPanel = splash });
    }

    static void MenuMemory()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        Transform canvas = Make("Canvas").transform;
        // MenuRoot is a root object outside the canvas; it receives the main panel and the shared
        // click below.
        MenuRoot root = new GameObject("MenuRoot").AddComponent<MenuRoot>();
        // Panel creates each panel inactive, so none of them wakes when the scene loads.
        GenericPanel main = Panel<GenericPanel>("Main", canvas), options = Panel<GenericPanel>("Options", canvas);
        GenericPanel difficulty = Panel<GenericPanel>("Difficulty", canvas), tutorial = Panel<GenericPanel>("Tutorial", canvas);
        Popup popup = Panel<Popup>("Popup", canvas);
        popup.showPreviousScreen = true;
        popup.label = Label("Message", popup.transform);
        // Created inactive; StartGameplay receives only its reference.
        GameObject loadingScreen = Make("LoadingScreen", canvas, false);
        Label("LoadingText", loadingScreen.transform, "TID_LOADING");
        StartGameplay gameplay = Add<StartGameplay>(new GameObject("StartGameplay"), new { loadingScreen, currScreen = difficulty, tutScreen = tutorial });
        // the back key is answered by the current panel; on the main screen its BackEvent asks ExitGame,
        // whose own answer to the key is switched off, so that one press does one thing
        ExitGame exit = Add<ExitGame>(new GameObject("ExitGame"), new { popup });
        exit.enabled = false;
        main.BackEvent.AddPersistentListener(exit.ExitPopup);
        root.MainPanel = main;
        root.DefaultClip = click;

        // Mode sits on the main panel, so it wakes only when that panel becomes active. Each
        // button gets its listeners in the order passed: the mode setter first, then the switch to
        // the difficulty panel.
        Mode mode = main.gameObject.AddComponent<Mode>();
        Btn("Play", main.transform, "TID_PLAY", mode.SetSingle, () => main.SwitchTo(difficulty));
        Btn("TwoPlayers", main.transform, "TID_TWO_PLAYERS", mode.SetMulti, () => main.SwitchTo(difficulty));
        Btn("Options", main.transform, "TID_OPTIONS", () => main.SwitchTo(options));
        // A null caption means this button has no child label; the Image on the next line goes on
        // the button object and is passed to LanguageBtn as imgFlag.
        Button flag = Btn("Flag", main.transform, null);
        Add<LanguageBtn>(flag.gameObject, new { flags = Languages.Select(l => Art("flag_" + l)).ToArray(), imgFlag = flag.gameObject.AddComponent<Image>() });
        GameObject news = Make("News", main.transform);
        ((RectTransform)news.transform).sizeDelta = new Vector2(400, 40);
        news.AddComponent<ScrollRect>();
        // Engine.Frame refits this ContentSizeFitter every frame while it is active.
        Label("NewsText", news.transform, "TID_NEWS").gameObject.AddComponent<ContentSizeFitter>();
        Add<SELVOVAN_ScrollText>(news, new { horizontal = true, speed = 50f });

        // Options sits on the options panel, and its ExitPopup is the same popup that ExitGame
        // holds.
        Options settings = options.gameObject.AddComponent<Options>();
        settings.ExitPopup = popup;
        // The Image goes on the button object itself, while the caption is a separate child, so
        // the two don't clash. In each sprite pair, the sprite named "_off" is at index 0 and the
        // one named "_on" is at index 1.
        settings.musicImg = Btn("Music", options.transform, "TID_MUSIC", settings.ToggleMusic).gameObject.AddComponent<Image>();
        settings.soundImg = Btn("Sound", options.transform, "TID_SOUND", settings.ToggleSound).gameObject.AddComponent<Image>();
        settings.musicSprites = new[] { Art("music_off"), Art("music_on") };
        settings.soundSprites = new[] { Art("sound_off"), Art("sound_on") };
        Btn("Exit", options.transform, "TID_EXIT", settings.ExitGame);
        Btn("Back", options.transform, "TID_BACK", root.Back);

        DifficultyScreen screen = difficulty.gameObject.AddComponent<DifficultyScreen>();
        // A ButtonDiff goes on each level button; the list order Beginner, Intermediate, Expert is
        // what DifficultyScreen receives as difficultyBtns.
        List<ButtonDiff> levels = new List<ButtonDiff>
        {
            Btn("Beginner", difficulty.transform, "TID_BEGINNER", screen.SetEasy).gameObject.AddComponent<ButtonDiff>(),
            Btn("Intermediate", difficulty.transform, "TID_INTERMEDIATE", screen.SetMedium).gameObject.AddComponent<ButtonDiff>(),
            Btn("Expert", difficulty.transform, "TID_EXPERT", screen.SetHard).gameObject.AddComponent<ButtonDiff>(),
        };
        Button limit = Btn("TimeLimit", difficulty.transform, "TID_TIME_LIMIT", screen.ToggleTimeLimit);
        // Gets the time_off and time_on sprites in that order, an Image on the button, and a state
        // label made without a string ID, so that label has no SetLabelText.
        SetupBtn limitLook = Add<SetupBtn>(limit.gameObject, new
        {
            enabledSprites = new List<Sprite> { Art("time_off"), Art("time_on") },
            enabledTxt = Label("TimeLimitState", limit.transform),
            enabledImg = limit.gameObject.AddComponent<Image>(),
        });
        // Uses Set, not Add, because the component was already added so its methods could be bound
        // to the buttons above.
        Set(screen, new { timeLimitBtn = limitLook, difficultyBtns = levels, startGameplay = gameplay });
        Btn("Play", difficulty.transform, "TID_PLAY", screen.PlayGame);
        Btn("HowToPlay", difficulty.transform, "TID_HOW_TO_PLAY", gameplay.ShowTutorial);
        Btn("Back", difficulty.transform, "TID_BACK", root.Back);

        Label("TutorialText", tutorial.transform, "TID_TUTORIAL");
        // The tutorial's controller knows the difficulty panel as prevScreen and is reached
        // through StartGameplay.ShowTutorial from the How to Play button.
        TutorialCtrl guide = Add<TutorialCtrl>(tutorial.gameObject, new { startGameplay = gameplay, currScreen = tutorial, prevScreen = difficulty });
        Btn("OK", tutorial.transform, "TID_OK", guide.BackBtn);

        Btn("Yes", popup.transform, "TID_YES", popup.Yes);
        // No calls MenuRoot.Back, the same call the Back buttons use.
        Btn("No", popup.transform, "TID_NO", root.Back);
    }

    static void MemoryGame()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        Transform canvas = Make("Canvas").transform;
        // the game itself is not part of this code: the scene shows what the menu hands it
        Label("Game", canvas).text = $"{Mode.modeType} / {DifficultyScreen.DifficultyLvl?.name} / time limit {(DifficultyScreen.timeLimit ? "ON" : "OFF")}";

        // Each Score gets its own object under the canvas, and its scoreKey, "Score1" or "Score2",
        // is the PlayerPrefs key it reads and resets. Its Text is added on the next line, on the
        // same object.
        List<Score> scores = new[] { "Score1", "Score2" }.Select(key => Add<Score>(Make(key, canvas), new { scoreKey = key })).ToList();
        scores.ForEach(score => score.scoreText = score.gameObject.AddComponent<Text>());
        // Gameplay is built inside this expression, given both scores, and handed to
        // MultiplayerCtrl as gameplayMulti.
        Add<MultiplayerCtrl>(new GameObject("MultiplayerCtrl"), new { gameplayMulti = Add<Gameplay>(new GameObject("Gameplay"), new { scores }) });

        // The pause panel starts inactive, so PauseMenu wakes only when it opens; Pause on the
        // canvas opens it and Resume inside it closes it.
        GenericPanel pause = Panel<GenericPanel>("PausePanel", canvas);
        pause.gameObject.AddComponent<PauseMenu>();
        Btn("Pause", canvas, "TID_PAUSE", pause.Open);
        Btn("Resume", pause.transform, "TID_RESUME", pause.Close);

        List<BtnBottomInfo> btns = new List<BtnBottomInfo>();
        // One bottom-bar button per tuple; the icon name comes from the enum value, e.g. BtnType.A
        // gives "icon_A".
        foreach ((string name, string tidId, BtnType type) in new[] { ("BtnA", "TID_OK", BtnType.A), ("BtnB", "TID_BACK", BtnType.B) })
        {
            BtnInfoData data = ScriptableObject.CreateInstance<BtnInfoData>();
            data.icon = Art("icon_" + type);
            data.tidId = tidId;
            data.btnType = type;
            Button button = Btn(name, canvas, tidId);
            Image icon = button.gameObject.AddComponent<Image>();
            icon.sprite = data.icon;
            // GetChild(0) is the caption label that Btn made, which exists only because tidId
            // isn't null; the icon sprite is held both by data and by the Image.
            btns.Add(Add<BtnBottomInfo>(button.gameObject, new { data, icon, text = button.transform.GetChild(0).GetComponent<Text>() }));
        }
        Add<BottomBarUI>(Make("BottomBar", canvas), new { btns });

        Add<PlayScene>(Btn("Menu", canvas, "TID_MENU").gameObject, new { sceneToLoad = ScenesList.MenuMemory });
    }

    /// <summary>
    /// Every UI object gets a RectTransform, which replaces the default Transform. The parent is
    /// set before the active state, and a null parent leaves a root object, which Engine.Load
    /// destroys on the next scene change unless it is kept.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Made inactive, so the panel and everything under it wait for their first activation to wake.
    /// </summary>
    static T Panel<T>(string name, Transform parent) where T : GenericPanel, new() => Make(name, parent, false).AddComponent<T>();

    /// <summary>
    /// A blank sprite that carries only its name.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static Image Picture(GameObject go, string sprite)
    {
        Image image = go.AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    /// <summary>
    /// Adds SetLabelText, with toUpper, only when a string ID is given. The returned Text lets
    /// callers set text directly, as the game scene does.
    /// </summary>
    static Text Label(string name, Transform parent, string stringID = null, bool toUpper = false)
    {
        GameObject go = Make(name, parent);
        Text text = go.AddComponent<Text>();
        if (stringID != null) Add<SetLabelText>(go, new { stringID, toUpper });
        return text;
    }

    /// <summary>A button with its click sound, its persistent listeners and a caption in capitals.</summary>
    static Button Btn(string name, Transform parent, string caption, params UnityAction[] calls)
    {
        GameObject go = Make(name, parent);
        Button button = go.AddComponent<Button>();
        // Listeners are added in the order passed, so the argument order sets their order on the
        // button.
        foreach (UnityAction call in calls) button.onClick.AddPersistentListener(call);
        Add<ButtonClickSound>(go, new { btnSound = click });
        // The caption is a child named after the button plus "Caption", with toUpper set; the
        // bottom bar relies on it being child 0.
        if (caption != null) Label(name + "Caption", go.transform, caption, true);
        return button;
    }

    /// <summary>
    /// Adds the component, then fills its fields from the anonymous object.
    /// </summary>
    static T Add<T>(GameObject go, object fields) where T : Component, new() => Set(go.AddComponent<T>(), fields);

    /// <summary>Sets serialized fields, public or private, as a scene file does.</summary>
    static T Set<T>(T component, object fields)
    {
        // Each property name must match a field of T that isn't private to a base class, because
        // GetField doesn't return those. A name with no field makes SetValue throw a
        // NullReferenceException, and a value of the wrong type throws an ArgumentException.
        // Unnamed fields keep their initializers or the defaults set by Engine.Added.
        foreach (PropertyInfo p in fields.GetType().GetProperties())
        {
            typeof(T).GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, p.GetValue(fields));
        }
        return component;
    }
}
