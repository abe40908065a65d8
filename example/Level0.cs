// Level 0's builder: the game's one scene, with the objects, tags and field values that the scripts
// imply. The art is blank placeholders named after the fields that hold them.
using UnityEngine;

public static class Level0
{
    public static GameObject startPoo, slider;

    public static Collider tel, hos, del;

    public static Material pooMaterial, trailMaterial, sledMaterial;

    public static void Register() { Application.levels[0] = Build; }

    static void Build()
    {
        var camera = Make<Camera>("Main Camera", "MainCamera").gameObject;
        camera.AddComponent<SmoothFollow>();
        camera.AddComponent<Animation>();
        camera.AddComponent<OnAnim>();
        camera.AddComponent<ShowAd>();
        camera.AddComponent<exit>();

        // The HUD, laid out in 1280x800: the balance top left, the reload button top right.
        var hud = Make<Gui>("HUD");
        hud.sk = new GUISkin();
        hud.x = 10; hud.y = 10; hud.sx = 200; hud.sy = 40;
        hud.xp = 1070; hud.yp = 10; hud.xs = 200; hud.ys = 80;

        // The start poo, with the banner along the bottom and its close button just above it.
        var banner = Make<gopoop>("start poo");
        startPoo = banner.gameObject;
        banner.cam = camera.transform;
        banner.gopoo = startPoo;
        banner.x1 = 0; banner.y1 = 700; banner.ys = 100;
        banner.x = 0; banner.y = 660; banner.xs2 = 40;
        banner.box = new GUIStyle();
        banner.exit = new GUIStyle();

        // Made before the spawner, so its Start switches the spawner off before the spawner starts.
        var power = Make<Slider>("slider");
        slider = power.gameObject;
        power.slider = slider;
        power.poo = startPoo;
        power.ski = new GUISkin();

        var mark = new GameObject("mark") { tag = "Mark", active = false };
        var prefab = new GameObject("poo") { tag = "Player", active = false };
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Collider>();
        prefab.AddComponent<jumppoo>();
        var buttons = prefab.AddComponent<control>();
        buttons.xpos = 20; buttons.xpos1 = 160; buttons.ypos = 500; buttons.xsize = 120; buttons.ysize = 120;
        buttons.x = 1140; buttons.y = 500;
        buttons.one = new GUIStyle();
        buttons.two = new GUIStyle();
        buttons.three = new GUIStyle();
        prefab.AddComponent<Marks>().mark = mark;
        prefab.AddComponent<trigger>().mark = mark;
        var spawner = Make<strt>("spawner");
        spawner.poo = prefab;
        power.strt1 = spawner.gameObject;
        new GameObject("spawn rotation") { tag = "SpawnRot" };

        var mob = Make<mobContrl>("mob", "Mob");
        mob.force = 300;
        mob.pl = new GameObject("pl").transform;
        mob.ragdoll = new GameObject("ragdoll") { tag = "Ragdoll", active = false };
        mob.gameObject.AddComponent<Rigidbody>();
        mob.gameObject.AddComponent<Collider>();
        var car = Make<carContrl>("car", "Car");
        car.force = 200;
        car.gameObject.AddComponent<Rigidbody>();
        var bird = Make<BirdContrl>("bird", "Bird");
        bird.force = 100;
        bird.gameObject.AddComponent<Rigidbody>();

        tel = Zone("tel", -30);
        hos = Zone("hos", 60);
        del = Zone("del", 40);
        Zone("Wall", 30).size = new Vector3(0.2f, 10, 10);

        // The shop, each item tagged with its script's name.
        var eda = Make<Eda>("Eda", "Eda");
        eda.poo = pooMaterial = new Material { name = "poo" };
        eda.ponch = Art("ponch");
        eda.defaultponch = Art("defaultponch");
        var moroz = Make<Moroz>("Moroz", "Moroz");
        moroz.trl = trailMaterial = new Material { name = "trail" };
        moroz.trail = Art("trail");
        moroz.defaulttrail = Art("defaulttrail");
        var sled = Make<pechen>("pechen", "pechen");
        sled.sled = sledMaterial = new Material { name = "sled" };
        sled.gvn = Art("gvn");
        sled.defaultgvn = Art("defaultgvn");
        Make<bulka>("bulka", "bulka");
        Make<gamburg>("gamburg", "gamburg");

        Make<url>("link", "Link");
    }

    static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    static Collider Zone(string tag, float x)
    {
        var zone = Make<Collider>(tag, tag);
        zone.transform.position = new Vector3(x, -7, -17);
        return zone;
    }

    static Texture Art(string name) { return new Texture { name = name }; }
}
