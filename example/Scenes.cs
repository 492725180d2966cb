/*
 * Each builder creates named GameObjects, adds components and fills their fields by reflection, as
 * a scene file would. The engine runs the builder registered under a name when that scene loads,
 * after the previous scene's objects are destroyed. Obj makes an object with a chosen active flag,
 * At makes a positioned marker, and Wire adds a component and assigns named fields. A field name
 * that the component type lacks makes Wire throw while the scene is being built.
 */
using System.Reflection;
using _01_Demo.Scripts;
using EasyUI.PickerWheelUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as the Unity editor's scene files would, and registers them with the engine.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Demo", BuildDemo);
        Engine.AddScene("SampleGame1", BuildSampleGame1);
        Engine.AddScene(SceneName.SampleScene, BuildSampleScene);
    }

    /// <summary>The prize wheel.</summary>
    static void BuildDemo()
    {
        // These four components are made once and given to both PopupText controllers below, so
        // both controllers' fields point at the same animators, text and image.
        var text = Obj("PopupText");
        var image = Obj("PopupImage");
        (string, object)[] popup =
        {
            ("textAnimator", text.AddComponent<Animator>()), ("ImageAnimator", image.AddComponent<Animator>()),
            ("popUpText", text.AddComponent<TextMeshProUGUI>()), ("popUpImage", image.AddComponent<Image>()),
        };
        var wheel = Wire<PickerWheel>(Obj("PickerWheel"), ("wheelPieces", new[]
        {
            new WheelPiece { Label = "Fettine", Amount = 10 }, new WheelPiece { Label = "Alfot", Amount = 20 },
            new WheelPiece { Label = "Slober", Amount = 30 }, new WheelPiece { Label = "Nothing", Amount = 0 },
        }));
        var demo = Obj("Demo");
        demo.AddComponent<AudioSource>();
        Wire<Demo>(demo, ("popUpTextController", Wire<PopupText>(Obj("TextPopup"), popup)),
            ("popUpImageController", Wire<PopupText>(Obj("ImagePopup"), popup)), ("pickerWheel", wheel),
            ("uiSpinButton", Obj("SpinButton").AddComponent<Button>()),
            ("uiSpinButtonText", Obj("SpinButtonText").AddComponent<TextMeshProUGUI>()),
            ("Fettine_Canvas", Obj("Fettine_Canvas", false)), ("Alfot_Canvas", Obj("Alfot_Canvas", false)),
            ("Slober_Canvas", Obj("Slober_Canvas", false)), ("Audio_Clip", new AudioClip()));
        Wire<UI_SlidIN>(Obj("Panel"), ("Wait", true), ("Out_Pos1", new Vector3(-1000, 0, 0)),
            ("In_Pos", new Vector3(0, 0, 0)), ("Out_Pos2", new Vector3(1000, 0, 0)));
    }

    /// <summary>The penalty game: the kicker aims and shoots, then the keeper taps.</summary>
    static void BuildSampleGame1()
    {
        var score = Obj("Score");
        // Both scripts hold only static fields, which keep their values after the next scene load
        // destroys this object.
        score.AddComponent<ScoreScript>();
        score.AddComponent<Goul_Manager>();

        var pngwing = Obj("pngwing");
        pngwing.AddComponent<AudioSource>();
        Wire<CursorController>(pngwing, ("sound1", new AudioClip()), ("Text_", Obj("AimText")),
            ("rangeA", At("CursorRangeA", -3, -2)), ("rangeB", At("CursorRangeB", 3, 2)));

        var ball = Obj("Ball");
        ball.AddComponent<player>();
        // The gauge starts inactive, so its controller gets no Awake, Start or Update until it is
        // activated. A maxValue of 100 lets the stub Slider hold values from 0 to 100.
        var gauge = Obj("PowerGauge", false);
        var slider = gauge.AddComponent<Slider>();
        slider.maxValue = 100;
        Wire<PowerGauge_Controller>(gauge, ("Slider_Power", slider), ("Boll_Type", ball), ("anim", ball.AddComponent<Animator>()),
            ("clip", new AnimationClip { events = new[] { new AnimationEvent() } }), ("Power_Value", 100f),
            ("Straight", true), ("Text_", Obj("GaugeText", false)));

        var target = Obj("Target");
        target.AddComponent<AudioSource>();
        // GameObject.Find would not return the gauge while it is inactive, so CubTar is given it
        // directly as obj.
        Wire<CubTar>(target, ("sound1", new AudioClip()), ("pngwing", pngwing), ("obj", gauge),
            ("Choice_text", Obj("ChoiceText", false)), ("Target_Text", Obj("TargetText")));
        Wire<Target_Controller>(target, ("_SucessSound", new AudioClip()));
        Wire<SnackOnClick>(Obj("SnackPanel"), ("pngwing", pngwing));

        var srow = Engine.Prefab("SrowMarker");
        srow.AddComponent<Taimingtime>();
        var tap = Engine.Prefab("TapTarget");
        // _circle points at the prefab itself, so Instantiate remaps it to each copy. srow points
        // at a different prefab that is not copied, so every copy shares the one SrowMarker.
        var button = Wire<ButtonScript>(tap, ("_circle", tap), ("srow", srow));
        // The listener's target is this ButtonScript, so Instantiate rebinds it, and a click on a
        // copy calls that copy's OnClick.
        tap.AddComponent<Button>().onClick.AddListener(button.OnClick);
        tap.AddComponent<circle>();
        Wire<CreateRandomPosition>(Obj("KeePer_Canvas"), ("createPrefab", tap), ("obj2", Obj("Goal")),
            ("rangeA", At("KeeperRangeA", -2, -1)), ("rangeB", At("KeeperRangeB", 2, 1)),
            ("_fast", Obj("Fast", false)), ("_just", Obj("Just", false)), ("_srow", Obj("Srow", false)));
    }

    /// <summary>The 60-second target game with its name entry and leaderboard.</summary>
    static void BuildSampleScene()
    {
        var game = Wire<GameManager>(Obj("GameManager"), ("ingameUI", Obj("IngameUI")), ("endUI", Obj("EndUI", false)),
            ("remainingText", Obj("RemainingText").AddComponent<TextMeshProUGUI>()),
            ("scoreText", Obj("ScoreText").AddComponent<TextMeshProUGUI>()));
        Obj("Retry").AddComponent<Button>().onClick.AddListener(game.Retry);
        Obj("Quit").AddComponent<Button>().onClick.AddListener(game.QuitGame);
        var target = Obj("Target");
        target.AddComponent<RectTransform>();
        target.AddComponent<TargetController>();

        var name = Obj("NameInput");
        var input = name.AddComponent<TMP_InputField>();
        name.AddComponent<InputValidator>();
        var content = Obj("LeaderboardContent");
        content.AddComponent<TextMeshProUGUI>();
        var leaderboard = Obj("Leaderboard").AddComponent<ScrollRect>();
        // Adding a RectTransform removes the plain Transform and becomes gameObject.transform,
        // which matches the type of ScrollRect.content. The TextMeshProUGUI added earlier stays.
        leaderboard.content = content.AddComponent<RectTransform>();
        var scores = Wire<ScoreManager>(Obj("ScoreManager"), ("usernameInputField", input), ("LeaderboardScrollView", leaderboard));
        Obj("Submit").AddComponent<Button>().onClick.AddListener(scores.SubmitLeaderboard);

        Obj("QuickStart").AddComponent<QuickStart>();
        var userText = Obj("CurrentUserText");
        userText.AddComponent<Text>();
        Wire<getCurrentUser>(Obj("CurrentUser"), ("CurrentUser_Text", userText));

        var menu = Wire<DisableButton>(Obj("DisableButton"), ("disableAdsButton", Obj("DisableAds").AddComponent<Button>()));
        Obj("Menu").AddComponent<Button>().onClick.AddListener(menu.MenuOpen);

        var placeholder = Obj("PlaceholderDropdown").AddComponent<TMP_Dropdown>();
        placeholder.value = -1;
        var dropdowns = Wire<DropdownSample>(Obj("DropdownSample"), ("text", Obj("DropdownText").AddComponent<TextMeshProUGUI>()),
            ("dropdownWithoutPlaceholder", Obj("Dropdown").AddComponent<TMP_Dropdown>()), ("dropdownWithPlaceholder", placeholder));
        Obj("DropdownButton").AddComponent<Button>().onClick.AddListener(dropdowns.OnButtonClick);
    }

    /// <summary>
    /// The GameObject constructor already adds the object to the scene. Inactive objects are
    /// skipped by Find, by FindObjectsOfType and by the frame loop.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// With no parent, position is the local position, so At("CursorRangeA", -3, -2) ends up at
    /// (-3, -2, 0). Callers keep the returned Transform.
    /// </summary>
    static Transform At(string name, float x, float y)
    {
        var obj = Obj(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj.transform;
    }

    /// <summary>Adds a component and sets its fields, private [SerializeField] ones too, as the inspector does.</summary>
    static T Wire<T>(GameObject obj, params (string field, object value)[] fields) where T : Component, new()
    {
        // Fields are set right after AddComponent, before the host runs Awake or Start on the next
        // frame.
        var component = obj.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            // GetField finds public and private fields declared on T, plus inherited public ones.
            // An unknown name gives null, so SetValue throws NullReferenceException, and a value
            // of the wrong type throws ArgumentException.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }
}
