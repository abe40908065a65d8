/*
 * Checks the game's scripts end to end under xunit on the stubbed engine, whose state is static
 * and shared, which is why parallel test runs are switched off. The constructor captures the
 * console, empties PlayerPrefs, clears input and loads level 0, so each test starts on a fresh
 * scene, but static fields of the game's scripts keep their values unless those scripts reset
 * them. Helpers step frames, deliver one-frame taps and OnMouseUp picks, and count console lines
 * by prefix. Launch taps the start poo, waits out the slider and taps it, which spawns a poo.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads level 0 through the example's builder with PlayerPrefs cleared, then gives the
// input that a player or the physics would.
public class JobTests
{
    /// <summary>
    /// Reached by reflection because the slider's value is a private instance field; renaming it in
    /// Slider breaks these tests at run time, not at compile time.
    /// </summary>
    static readonly FieldInfo sliderValue = typeof(Slider).GetField("vSliderValue", BindingFlags.NonPublic | BindingFlags.Instance);

    /// <summary>
    /// Launch forces indexed by the slider value that Convert.ToInt32 rounds: 9.6 gives index 10
    /// and force 120, and 8.5 rounds to even, giving index 8 and force 90.
    /// </summary>
    static readonly int[] forces = { 5, 10, 20, 40, 50, 60, 70, 80, 90, 100, 120 };

    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // All console output goes to this writer, so Lines can count the LoadLevel,
        // Animation.Play, OpenURL, Chartboost and Quit lines.
        Console.SetOut(console);
        PlayerPrefs.DeleteAll();
        Input.Release();
        Input.heldKey = KeyCode.None;
        Level0.Register();
        // Register must come first: loading before a builder is in Application.levels would throw
        // KeyNotFoundException from the dictionary.
        Load(0);
    }

    static void Load(int money)
    {
        PlayerPrefs.SetInt("Money", money);
        Application.LoadLevel(0);
        Engine.Frame();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    static void Tap(float x, float y)
    {
        Input.Press(x, y);
        Engine.Frame();
        // The stub clears down at the end of each frame, so this is a one-frame click; held stays
        // true until Release.
        Input.Release();
    }

    static GameObject Find(string tag) { return GameObject.FindGameObjectWithTag(tag); }

    static void Pick(string tag)
    {
        Find(tag).SendMessage("OnMouseUp", null);
        Engine.Frame();
    }

    /// <summary>
    /// Counts every line written since the constructor, including the constructor's own LoadLevel
    /// 0, so counts add up over the whole test.
    /// </summary>
    int Lines(string start) { return console.ToString().Split('\n').Count(line => line.StartsWith(start)); }

    static GameObject Launch()
    {
        Level0.startPoo.SendMessage("OnMouseUp", null);
        // 190 frames of 0.02 s is 3.8 s, past the point at which the slider shows; the slider test
        // finds it still off after 180 frames, or 3.6 s.
        Frames(190);
        Tap(640, 300);
        // The extra frame lets the scripts switched on by the tap run before the Player search.
        Engine.Frame();
        return Find("Player");
    }

    static float Distance(Vector3 a, Vector3 b) { return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }

    [Fact]
    public void TappingTheStartPooHidesItPlaysTheClipOnceAndStartsTheCount()
    {
        Level0.startPoo.SendMessage("OnMouseUp", null);
        Frames(2);
        Assert.False(Level0.startPoo.active);
        Assert.Equal(1, Lines("Animation.Play cam"));
        // Two frames of Time.deltaTime give 2 x 0.02 = 0.04, checked to three decimals.
        Assert.Equal(0.04, Level0.slider.GetComponent<Slider>().anmtm, 3);
    }

    [Fact]
    public void TheSliderShowsAfter37SecondsBouncesAndATapLaunches()
    {
        var slider = Level0.slider.GetComponent<Slider>();
        Level0.startPoo.SendMessage("OnMouseUp", null);
        Frames(180);
        Assert.False(Slider.on);
        // Samples the private value over 1000 frames and skips the first 10; the rest must stay
        // within 0 to 10 and reach both ends.
        var shown = Enumerable.Range(0, 1000).Select(i => { Engine.Frame(); return (float)sliderValue.GetValue(slider); }).Skip(10).ToList();
        Assert.True(Slider.on);
        Assert.All(shown, value => Assert.InRange(value, 0f, 10f));
        Assert.True(shown.Max() >= 9.99f && shown.Min() == 0f);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
        Tap(640, 300);
        // The expected force is the table entry at the last sample rounded by Convert.ToInt32, the
        // same mapping that TheSliderValueSetsTheLaunchForce checks.
        Assert.Equal(forces[Convert.ToInt32(shown.Last())], jumppoo.force1);
        Assert.True(slider.strt1.active);
        Assert.False(Level0.slider.active);
        Assert.False(slider.poo.active);
        Assert.True(Camera.main.GetComponent<SmoothFollow>().enabled);
    }

    [Fact]
    public void OnePooIsLaunchedTurnedAndPushedEvery7SecondsUntilTheHosZone()
    {
        var poo = Launch();
        var body = poo.GetComponent<Rigidbody>();
        Assert.Equal(new Vector3(12.05176f, -7.067238f, -17.17593f), poo.transform.position);
        // With a mass of 1 and a 0.02 s step, one AddForce of force1 along z gives a velocity of
        // force1 x 0.02; for example 60 gives 1.2.
        Assert.Equal(new Vector3(0, 0, jumppoo.force1 * 0.02f), body.velocity);
        Assert.False(poo.GetComponent<control>().enabled);
        var before = poo.transform.forward;
        Engine.Frame();
        var after = poo.transform.forward;
        // The dot product of two unit forward vectors one frame apart, passed to Acos and turned
        // into degrees, must be a 1 degree turn to two decimals.
        Assert.Equal(1, Math.Acos(before.x * after.x + before.y * after.y + before.z * after.z) * 180 / Math.PI, 2);
        var launched = body.velocity;
        // Unchanged for 330 frames (6.6 s), then within 30 more (7.2 s in all) the velocity moves
        // by 40 x 0.02 = 0.8.
        Frames(330);
        Assert.Equal(launched, body.velocity);
        Frames(30);
        Assert.Equal(40 * 0.02f, Distance(launched, body.velocity), 3);
        var pushed = body.velocity;
        poo.SendMessage("OnTriggerEnter", Level0.hos);
        Frames(400);
        // After the hos trigger, 400 frames (8 s, longer than one 7 s interval) bring no further
        // push.
        Assert.Equal(pushed, body.velocity);
        Assert.Null(Find("SpawnRot"));
    }

    [Fact]
    public void TheInFlightButtonsPushOnceTheBurgerIsBought()
    {
        PlayerPrefs.SetInt("gamb", 1);
        Load(0);
        var body = Launch().GetComponent<Rigidbody>();
        var launched = body.velocity;
        // x 80, y 560 lies in the left button, x 20 to 140 and y 500 to 620 per Level0's values;
        // the press stays held, and three frames raise the z velocity by 0.06.
        Input.Press(80, 560);
        Frames(3);
        Assert.Equal(launched.z + 3 * 0.02f, body.velocity.z, 4);
        // x 220 lies in the second button, from x 160 to 280; three held frames bring z back to
        // the launch value.
        Input.Press(220, 560);
        Frames(3);
        Assert.Equal(launched.z, body.velocity.z, 4);
        // x 1200 lies in the right button, from x 1140 to 1260; three held frames raise the y
        // velocity by 0.2.
        Input.Press(1200, 560);
        Frames(3);
        Input.Release();
        Assert.Equal(launched.y + 10 * 0.02f, body.velocity.y, 4);
    }

    [Fact]
    public void AMobIsPushedWrappedByTelAndKnockedOverByThePooForMoney()
    {
        var mob = Find("Mob");
        // The mob's force of 300 along x gives 300 x 0.02 = 6 after the single push made in the
        // constructor's frame.
        Assert.Equal(new Vector3(300 * 0.02f, 0, 0), mob.GetComponent<Rigidbody>().velocity);
        mob.transform.position = new Vector3(50, 2, 3);
        mob.SendMessage("OnTriggerEnter", Level0.tel);
        Assert.Equal(new Vector3(-21.11908f, 2, 3), mob.transform.position);
        var poo = Launch();
        mob.SendMessage("OnTriggerEnter", poo.GetComponent<Collider>());
        Engine.Frame();
        Assert.Equal(25, Gui.money);
        Assert.Null(Find("Mob"));
        Assert.Equal(mob.GetComponent<mobContrl>().pl.position, Find("Ragdoll").transform.position);
    }

    [Theory]
    [InlineData("regen", 25)]
    [InlineData("hos", 0)]
    public void OnlyThePlayerOrRegenKnocksAMobOver(string tag, int money)
    {
        // A new object carrying only the tag, so the cases differ by tag alone: regen pays 25 and
        // removes the mob, while hos changes neither.
        Find("Mob").SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
        Engine.Frame();
        Assert.Equal(money, Gui.money);
        Assert.Equal(money == 0, Find("Mob") != null);
    }

    [Fact]
    public void CarsAndBirdsArePushedAndWrappedByTel()
    {
        Assert.Equal(new Vector3(200 * 0.02f, 0, 0), Find("Car").GetComponent<Rigidbody>().velocity);
        // The bird's force of 100 acts along negative x, which gives -2.
        Assert.Equal(new Vector3(-100 * 0.02f, 0, 0), Find("Bird").GetComponent<Rigidbody>().velocity);
        foreach (var traffic in new[] { Find("Car"), Find("Bird") })
        {
            traffic.transform.position = new Vector3(50, 2, 3);
            traffic.SendMessage("OnTriggerEnter", Level0.tel);
            Assert.Equal(new Vector3(-21.11908f, 2, 3), traffic.transform.position);
        }
    }

    [Fact]
    public void ACollisionMarksAWallOnTheRightAndDelRemovesTheTrigger()
    {
        var poo = Launch();
        // At x 29.3 the poo is 0.7 left of the Wall's centre at 30; the Wall's box is 0.2 wide, so
        // its near face is at 29.9, 0.6 away, and the mark is placed there facing -x.
        poo.transform.position = new Vector3(29.3f, -7, -17);
        poo.SendMessage("OnCollisionEnter", new Collision());
        var mark = Find("Mark");
        Assert.Equal(29.9f, mark.transform.position.x, 4);
        Assert.Equal(-1, mark.transform.forward.x, 4);
        poo.SendMessage("OnTriggerEnter", Level0.del);
        Engine.Frame();
        Assert.Null(poo.GetComponent<trigger>());
        Assert.NotNull(poo.GetComponent<Marks>());
    }

    [Theory]
    [InlineData(28.7f)] // the wall 1.2 units away
    [InlineData(30.6f)] // the wall on the left
    [InlineData(39f)] // the del zone, no Wall, 0.5 units away
    public void NoMarkWithoutAWallWithin1UnitOnTheRight(float x)
    {
        var poo = Launch();
        poo.transform.position = new Vector3(x, -7, -17);
        poo.SendMessage("OnCollisionEnter", new Collision());
        Assert.Null(Find("Mark"));
    }

    [Fact]
    public void TheHudShowsTheSavedBalanceAndItsButtonSavesAndReloads()
    {
        Load(120);
        Assert.Contains("Money:120", GUI.texts);
        Gui.money += 30;
        Tap(1170, 50);
        Assert.Equal(150, PlayerPrefs.GetInt("Money"));
        // Three LoadLevel 0 lines: the constructor's, the one from Load(120) and the one the HUD
        // button makes.
        Assert.Equal(3, Lines("LoadLevel 0"));
        // One more frame so that OnGUI draws again after the reload and the saved 150 appears.
        Engine.Frame();
        Assert.Contains("Money:150", GUI.texts);
    }

    [Fact]
    public void BoughtItemsCostMoneyGoApplyAndStayBoughtAfterAReload()
    {
        // 3350 is exactly the five prices summed, 500 + 500 + 400 + 450 + 1500, so the last
        // purchase leaves 0.
        Load(3350);
        var items = new[] { ("Eda", 500), ("Moroz", 500), ("pechen", 400), ("bulka", 450), ("gamburg", 1500) };
        foreach (var (item, price) in items)
        {
            var money = Gui.money;
            Pick(item);
            Assert.Equal(money - price, Gui.money);
        }
        for (int reload = 0; reload < 2; reload++)
        {
            // The same state is checked on the current scene and again after each of two reloads.
            Assert.All(items, item => Assert.Null(Find(item.Item1)));
            Assert.Equal("ponch", Level0.pooMaterial.mainTexture.name);
            Assert.Equal("trail", Level0.trailMaterial.mainTexture.name);
            Assert.Equal("gvn", Level0.sledMaterial.mainTexture.name);
            Assert.Equal(70f, jumppoo.force);
            Assert.Equal(1, gamburg.gambbuy);
            Application.LoadLevel(0);
            Engine.Frame();
        }
    }

    [Theory]
    [InlineData("Eda", 500, "ponch")]
    [InlineData("Moroz", 500, "trail")]
    [InlineData("pechen", 400, "pechen")]
    [InlineData("bulka", 450, "bulka")]
    [InlineData("gamburg", 1500, "gamb")]
    public void TooLittleMoneyBuysNothing(string item, int price, string flag)
    {
        // One short of the price, followed by an extra frame, so that a purchase applied a frame
        // late would still show here.
        Load(price - 1);
        Pick(item);
        Engine.Frame();
        Assert.Equal(price - 1, Gui.money);
        Assert.Equal(0, PlayerPrefs.GetInt(flag));
        Assert.NotNull(Find(item));
    }

    [Fact]
    public void TheBannerTapOpensTheStorePageAndItStaysHiddenAfterAReload()
    {
        // y 750 lies in the banner band, y 700 to 800 per Level0's y1 and ys; the tap at y 680 in
        // the next test hits the 660 to 700 band above it.
        Tap(640, 750);
        Assert.Equal(1, Lines("OpenURL "));
        Application.LoadLevel(0);
        Engine.Frame();
        // The same tap after the reload opens nothing, so the count stays at 1.
        Tap(640, 750);
        Assert.Equal(1, Lines("OpenURL "));
    }

    [Fact]
    public void TheBannerCloseButtonOnlyHidesIt()
    {
        Tap(640, 680);
        Application.LoadLevel(0);
        Engine.Frame();
        Tap(640, 750);
        Assert.Equal(0, Lines("OpenURL "));
    }

    [Theory]
    [InlineData(0f, 5)]
    [InlineData(1f, 10)]
    [InlineData(2f, 20)]
    [InlineData(3f, 40)]
    [InlineData(4f, 50)]
    [InlineData(5f, 60)]
    [InlineData(6f, 70)]
    [InlineData(7f, 80)]
    [InlineData(8.5f, 90)] // a half rounds to even
    [InlineData(9f, 100)]
    [InlineData(9.6f, 120)]
    [InlineData(-1f, 5)] // the default
    public void TheSliderValueSetsTheLaunchForce(float shown, int force)
    {
        var slider = Level0.slider.GetComponent<Slider>();
        // Sets Slider.on and the private value directly, so the tap is tested without waiting for
        // the slider to show.
        Slider.on = true;
        sliderValue.SetValue(slider, shown);
        Tap(640, 300);
        Assert.Equal(force, jumppoo.force1);
        Assert.True(slider.strt1.active);
    }

    [Fact]
    public void TheLinkOpensItsAddress()
    {
        Pick("Link");
        Assert.Equal(1, Lines("OpenURL http://game-studio.example/page"));
    }

    [Fact]
    public void TheInterstitialIsShown5SecondsAfterStart()
    {
        // 240 frames is 4.8 s with no ad yet, and 20 more reach 5.2 s with one shown, so the ad
        // falls between the two.
        Frames(240);
        Assert.Equal(0, Lines("Chartboost interstitial shown"));
        Frames(20);
        Assert.Equal(1, Lines("Chartboost interstitial shown"));
    }

    [Fact]
    public void TheBackKeyQuits()
    {
        // A frame without Escape comes first, so a Quit line can come only from the key.
        Engine.Frame();
        Assert.Equal(0, Lines("Quit"));
        Input.heldKey = KeyCode.Escape;
        Engine.Frame();
        Assert.Equal(1, Lines("Quit"));
    }
}
