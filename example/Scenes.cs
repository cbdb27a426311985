// The game's scenes, built in code as the editor lays them out: loading (index 0), the ad SDK's
// GDPR and AppodealDemo scenes (plain stand-ins that go on to Main), and Main with every object
// and field that the scripts use.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.Register("loading", () => Make("Loading").AddComponent<loading>());
        Host.Register("GDPR", () =>
        {
            PlayerPrefs.SetInt("result_gdpr", 1);
            SceneManager.LoadScene("Main");
        });
        Host.Register("AppodealDemo", () => SceneManager.LoadScene("Main"));
        Host.Register("Main", BuildMain);
    }

    static void BuildMain()
    {
        // First in the scene, so FirstStart saves the first selections before the others read them.
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<FirstStart>().canvas = canvas;
        GameObject camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        StartGame startGame = camera.AddComponent<StartGame>();
        GameOver gameOver = camera.AddComponent<GameOver>();
        ButtonsProcessing buttons = camera.AddComponent<ButtonsProcessing>();
        buttons.m_camera = camera;

        // The planet centre throws obstacles and stars from (0, 0, 15).
        GameObject sphere = Make("sphere", null, 0, 0, 15);
        Mesh mesh = sphere.AddComponent<Mesh>();
        mesh.meshGameObject = Prefab<Cube>("Cube", "Mesh", sphere);
        mesh.star = Prefab<Star>("Star", "Star", sphere);
        buttons.earth = Painted("earth", sphere, new Color(0, 0, 1), new Color(0, 1, 0));
        buttons.moon = Painted("moon", sphere, new Color(0.5f, 0.5f, 0.5f));
        buttons.earth.AddComponent<EarthSpinScript>();
        buttons.moon.AddComponent<EarthSpinScript>();
        sphere.AddComponent<MainPlanet>().planets = new[] { buttons.earth, buttons.moon };
        startGame.sphere = sphere;

        // The rocket circles the centre at 2 units, starting inside the lap gate at the top.
        GameObject player = Painted("Player", null, new Color(1, 1, 1), new Color(1, 1, 1), new Color(1, 1, 1), new Color(1, 1, 1));
        player.transform.position = new Vector3(0, 2, 15);
        player.tag = "Player";
        player.AddComponent<Collider>().radius = 0.3f;
        Rotate_arround rotate = player.AddComponent<Rotate_arround>();
        rotate.sphere = sphere;
        MainRocket mainRocket = player.AddComponent<MainRocket>();
        Make("Fire", player).AddComponent<ParticleSystem>();
        GameObject gate = Make("Lap", null, 0, 2, 15);
        gate.AddComponent<Collider>();
        Lap lap = gate.AddComponent<Lap>();
        lap.sphere = sphere;
        lap.earth = buttons.earth;
        lap.moon = buttons.moon;

        Achievements achievements = canvas.AddComponent<Achievements>();
        Results results = canvas.AddComponent<Results>();
        gameOver.canvas = canvas;
        buttons.startPanel = Make("Menu", canvas, -500, 0, 0);
        buttons.startPanel.AddComponent<RectTransform>();
        ChangePosition slide = buttons.startPanel.AddComponent<ChangePosition>();
        slide.speed = 25;
        achievements.attention = Make("Attention", buttons.startPanel);
        gameOver.TapToStartPanel = Label("TapToStart", canvas, "TAP TO START").gameObject;
        buttons.score = Make("Score", canvas);
        lap.lapsText = Label("Laps", buttons.score, "0");
        gameOver.starsText = Label("Stars", buttons.score, "");
        rotate.starsSuccessing = Label("Chain", buttons.score, "");
        rotate.starsSuccessing.gameObject.AddComponent<StarSuccessing>();
        gameOver.endPanel = Make("End", canvas);
        gameOver.scoreText = Label("Result", gameOver.endPanel, "");
        gameOver.highScore = Label("BestScore", gameOver.endPanel, "");
        gameOver.endPanel.SetActive(false);
        buttons.settings = Make("Settings", canvas);
        GameObject music = Make("Music", canvas);
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();

        // Eleven entries: reaching the tenth opens the next.
        buttons.achievements = Make("Achievements", canvas);
        buttons.achievements.AddComponent<AudioSource>();
        achievements.achievements = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            GameObject entry = achievements.achievements[i] = Make("Achieve" + (i + 1), buttons.achievements);
            Achieve achieve = entry.AddComponent<Achieve>();
            achieve.reward = 50 * (i + 1);
            achieve.priseOfSkiping = 100 * (i + 1);
            achieve.rewardText = Label("Reward", entry, "");
            achieve.blockingPanel = Make("Blocking", entry);
            achieve.skipBttn = Make("Skip", entry);
            achieve.priseText = Label("Price", achieve.skipBttn, "");
            achieve.collectBttn = Make("Collect", entry);
            achieve.text = Label("Text", achieve.collectBttn, "COLLECT").gameObject;
            achieve.image = Make("Image", achieve.collectBttn);
            achieve.skipBttn.SetActive(false);
            achieve.collectBttn.SetActive(false);
        }
        results.achieveOne = Label("Progress", achievements.achievements[2], "");
        results.achieveTwo = Label("Progress", achievements.achievements[3], "");
        results.achieveTree = Label("Progress", achievements.achievements[6], "");
        results.achieveFour = Label("Progress", achievements.achievements[7], "");
        buttons.achievements.SetActive(false);

        // The shops: a selector trigger over a row of two items that ScrollPlanets drags and snaps.
        buttons.planetShopPanel = Make("PlanetShop", canvas);
        PlanetShopProcessing planetShop = buttons.planetShopPanel.AddComponent<PlanetShopProcessing>();
        SlectPlanet planetSelector = Selector<SlectPlanet>(buttons.planetShopPanel, 0);
        planetShop.selection = planetSelector.gameObject;
        planetShop.selectBttn = planetSelector.selectBttn;
        planetShop.buyBttn = planetSelector.buyBttn;
        planetShop.visiblePlanet = sphere;
        planetShop.planets = Row("Planets", buttons.planetShopPanel, 0, Make("earth"), Make("moon"));
        buttons.planetShopPanel.SetActive(false);

        buttons.rocketShopPanel = Make("RocketShop", canvas);
        RocketShopProcessing rocketShop = buttons.rocketShopPanel.AddComponent<RocketShopProcessing>();
        SelectRocket rocketSelector = Selector<SelectRocket>(buttons.rocketShopPanel, 5);
        rocketShop.selection = rocketSelector.gameObject;
        rocketShop.selectBttn = rocketSelector.selectBttn;
        rocketShop.buyBttn = rocketSelector.buyBttn;
        rocketShop.mainRocket = player;
        mainRocket.rockets = new[]
        {
            Painted("rocket", null, new Color(1, 1, 1), new Color(1, 1, 1), new Color(1, 0, 0), new Color(1, 1, 1)),
            Painted("rocket2", null, new Color(1, 1, 1), new Color(1, 1, 1), new Color(0, 0, 1), new Color(1, 1, 0))
        };
        rocketShop.rockets = Row("Rockets", buttons.rocketShopPanel, 5, mainRocket.rockets);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Painted(string name, GameObject parent, params Color[] colors)
    {
        GameObject painted = Make(name, parent);
        painted.AddComponent<MeshRenderer>().materials = Array.ConvertAll(colors, color => new Material { color = color });
        return painted;
    }

    /// <summary>Kept out of play, as a prefab is: Instantiate makes the active copies.</summary>
    static GameObject Prefab<T>(string name, string tag, GameObject parent) where T : Component, new()
    {
        GameObject prefab = Make(name, parent);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Collider>().radius = 0.3f;
        prefab.AddComponent<T>();
        prefab.SetActive(false);
        return prefab;
    }

    static T Selector<T>(GameObject panel, float z) where T : SlectPlanet, new()
    {
        GameObject selection = Make("Selection", panel, 0, -0.6f, z);
        selection.AddComponent<Collider>();
        selection.AddComponent<AudioSource>();
        T selector = selection.AddComponent<T>();
        selector.selectBttn = Make("Select", panel);
        Label("Text", selector.selectBttn, "SELECT");
        selector.buyBttn = Label("Buy", panel, "BUY").gameObject;
        return selector;
    }

    /// <summary>Items at x 0 and 4, matching ScrollPlanets's snap points; shown when the shop opens.</summary>
    static GameObject Row(string name, GameObject panel, float z, params GameObject[] items)
    {
        GameObject row = Make(name, panel, 0, -0.6f, z);
        row.AddComponent<ScrollPlanets>()._planets = row;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].transform.parent = row.transform;
            items[i].transform.localPosition = new Vector3(4 * i, 0, 0);
            items[i].AddComponent<Collider>();
        }
        row.SetActive(false);
        return row;
    }
}
