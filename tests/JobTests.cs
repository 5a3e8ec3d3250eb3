/*
 * Runs the game scripts through a simulated engine and checks what they do, both in the game
 * scenes and in an effect demo scene. Each test loads a scene by name and then steps whole frames
 * with `Engine.Frame`, passing the keys held during that frame. It then reads back objects found
 * by name and counts lines printed to the console, such as `[audio] … plays …`, `[particle] …` and
 * `[scene] … loaded`. The static constructor runs once, before any test. Each test then gets a
 * fresh instance, whose constructor starts a private capture of console output.
 */
using System;
using System.IO;
using System.Linq;
using ClearSky;
using TMPro;
using UnityEngine;
using Xunit;

// The engine is one per process, as Unity's: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the scripts, then the rules they rest on, through the example's scenes.</summary>
public class JobTests
{
    /// <summary>
    /// Holds only what is printed after this instance's constructor redirects the console, so every
    /// count in a test covers that test alone.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Runs once, before the first instance is built, so registration is not repeated for each
    /// test.
    /// </summary>
    static JobTests() => Scenes.Register();

    public JobTests()
    {
        Engine.Frame(); // lets go of the keys that an earlier test held
        // Redirected after that frame, so anything printed while the earlier keys are released
        // goes to the old writer and is not counted here.
        Console.SetOut(output);
    }

    /// <summary>The printed lines that are the given one, or begin with it and a space.</summary>
    int Count(string line) => output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Count(l => l == line || l.StartsWith(line + " "));
    /// <summary>
    /// Holds the same keys in each of the frames, so `Frames(5, KeyCode.RightArrow)` is five frames
    /// with the right arrow down; a count of zero steps nothing.
    /// </summary>
    static void Frames(int count, params KeyCode[] keys) { for (int i = 0; i < count; i++) Engine.Frame(keys); }
    /// <summary>
    /// Returns the first object in engine order with that exact name, or null. Polling loops use
    /// the null result to wait for an object to appear or vanish.
    /// </summary>
    static GameObject Get(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
    static Transform Player => Get("Player").transform;
    static DemoCollegeStudentController Life => Get("Player").GetComponent<DemoCollegeStudentController>();
    static string Score => Get("Score").GetComponent<TextMeshProUGUI>().text;

    static GameObject GameWithBall()
    {
        // Polls for up to 80 frames and returns null if no ball has been spawned by then; callers
        // dereference the result straight away.
        Engine.Load("BelbenixVer3Scene");
        for (int i = 0; i < 80 && Get("Ball(Clone)") == null; i++) Engine.Frame();
        return Get("Ball(Clone)");
    }

    static void Land()
    {
        // The score text is compared as a string, and any change ends the wait.
        var before = Score;
        // Five frames with no keys come before the single Space frame. The wait after it gives up
        // after 150 frames, even if the score never changes.
        Frames(5);
        Engine.Frame(KeyCode.Space);
        for (int i = 0; i < 150 && Score == before; i++) Engine.Frame();
    }

    [Fact]
    public void SpaceOnTheTitleLoadsTheGame()
    {
        Engine.Load("TitleMenu");
        Engine.Frame();
        // One frame with no key pressed must not leave the title. This makes sure the load on the
        // next frame comes from Space.
        Assert.Equal(0, Count("[scene] BelbenixVer3Scene loaded"));
        Engine.Frame(KeyCode.Space);
        Assert.Equal(1, Count("[scene] BelbenixVer3Scene loaded"));
        Assert.NotNull(Get("Player"));
    }

    [Fact]
    public void ArrowsSetTheSpeedAndSpaceJumpsFromTheGround()
    {
        Engine.Load("BelbenixVer3Scene");
        // Forty frames let the player settle before input is checked; `Rule_NoJumpInTheAir` shows
        // that Space five frames in does not jump.
        Frames(40);
        var body = Get("Player").GetComponent<Rigidbody2D>();
        Frames(5, KeyCode.RightArrow);
        Assert.Equal(5, body.velocity.x);
        // Releasing the arrow keeps the speed at 5 rather than stopping, and A then sets it to -5.
        Frames(5);
        Assert.Equal(5, body.velocity.x);
        Frames(5, KeyCode.A);
        Assert.Equal(-5, body.velocity.x);
        float ground = Player.position.y;
        Engine.Frame(KeyCode.Space);
        Frames(5);
        Assert.True(body.velocity.y > 5 && Player.position.y > ground + 0.5f);
    }

    [Fact]
    public void TheCameraStaysFourAboveThePlayer()
    {
        Engine.Load("BelbenixVer3Scene");
        Frames(60);
        var camera = Get("Main Camera").transform.position;
        // Comparing a tuple checks x = 0, y = player + 4 and z = -10 in one assertion.
        Assert.Equal((0f, Player.position.y + 4, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void ABallFallsFromTenAboveThePlayer()
    {
        var ball = GameWithBall().transform.position;
        Assert.Contains(ball.x, new[] { -1f, 0f, 1f });
        // The ball starts between 9.9 and 10 units above the player, and the drop sound has played
        // exactly once.
        Assert.InRange(ball.y - Player.position.y, 9.9f, 10f);
        Assert.Equal(1, Count("[audio] Bullet_AS plays drop"));
    }

    [Fact]
    public void AHitCostsALifeWithSoundAndEffect()
    {
        var ball = GameWithBall();
        // Only x changes, putting the player straight under the ball; the loop then waits up to
        // 100 frames for life to drop from 3.
        Player.position = new Vector3(ball.transform.position.x, Player.position.y, 0);
        for (int i = 0; i < 100 && Life.playerLife == 3; i++) Engine.Frame();
        Assert.Equal(2, Life.playerLife);
        // `Count("2")` matches a printed line that is `2` or begins with `2 `, so exactly one such
        // line shows the new life value was printed.
        Assert.Equal(1, Count("2"));
        Assert.Equal(1, Count("[audio] Bullet_AS plays damage"));
        var effect = Get("DamageEffect(Clone)");
        Assert.Equal(Player.position.y + 1, effect.transform.position.y, 0.3f);
        Engine.Frame();
        Assert.DoesNotContain(ball, Engine.Objects);
        // The damage effect is still present 96 frames after the hit and gone by 106.
        Frames(95);
        Assert.Contains(effect, Engine.Objects);
        Frames(10);
        Assert.DoesNotContain(effect, Engine.Objects);
    }

    [Fact]
    public void ABallOneUnitBesidePassesNear()
    {
        var ball = GameWithBall();
        var near = Get("Near");
        // One unit to the left of the ball: near enough for the near effect, but no hit, as the
        // unchanged life of 3 confirms.
        Player.position = new Vector3(ball.transform.position.x - 1, Player.position.y, 0);
        for (int i = 0; i < 100 && Get("NearEffect(Clone)") == null; i++) Engine.Frame();
        var effect = Get("NearEffect(Clone)");
        Assert.Equal(1, Count("[audio] Bullet_AS plays near"));
        Assert.Equal(ball.transform.position.x, effect.transform.position.x);
        Engine.Frame();
        Assert.Equal(3, Life.playerLife);
        // The object named `Near` is removed one frame after the near effect.
        Assert.DoesNotContain(near, Engine.Objects);
        Frames(100);
        Assert.DoesNotContain(effect, Engine.Objects);
    }

    [Fact]
    public void TheCleanUpZoneRemovesWhatEntersIt()
    {
        var ball = GameWithBall();
        ball.transform.position = Get("DestroyZone").transform.position;
        // Two frames after being placed on the zone, the ball has been removed.
        Frames(2);
        Assert.DoesNotContain(ball, Engine.Objects);
    }

    [Fact]
    public void AtNoLifeTheGameIsOverAndSpaceRetries()
    {
        Engine.Load("BelbenixVer3Scene");
        Frames(40);
        Life.playerLife = 0;
        Engine.Frame();
        Assert.True(Get("GameOverScreen").activeSelf);
        Assert.False(Get("BulletManager").GetComponent<BulletManager>().enabled);
        // The death effect sits at the player's height within 0.05. It lasts past 145 more frames
        // and is gone by 155.
        Assert.Equal(Player.position.y, Get("DeathEffect(Clone)").transform.position.y, 0.05f);
        Assert.Equal(1, Count("[audio] BGM stops"));
        Assert.Equal(1, Count("[audio] GameOver plays gameover"));
        Frames(145);
        Assert.NotNull(Get("DeathEffect(Clone)"));
        Frames(10);
        Assert.Null(Get("DeathEffect(Clone)"));
        Engine.Frame(KeyCode.Space);
        Assert.Equal(1, Count("[scene] TitleMenu loaded"));
    }

    [Fact]
    public void LandingsScoreAndTheNextOnesChain()
    {
        Engine.Load("BelbenixVer3Scene");
        // A large life keeps balls that hit the player during the landings from ending the game.
        Life.playerLife = 100;
        Frames(40);
        Assert.True(Get("Leg").transform.position.y > -0.5f); // the foot stands above the ground's top
        // The first landing in the first 40 frames gives a score of 1 and plays `land0`, with no
        // combo text shown.
        Assert.Equal("1", Score);
        Assert.Equal(1, Count("[audio] CombCon plays land0"));
        Assert.False(Get("CombText").activeSelf);
        Land();
        Assert.Equal("3", Score);
        Assert.True(Get("CombText").activeSelf);
        Assert.Equal("+2", Get("CombText").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(1, Count($"[particle] LandEffect0 plays at {Get("Leg").transform.position}"));
        // Positions print with two decimals, so `(0.00, 4.00, 0.00)` must match the text exactly.
        Assert.Equal(1, Count("[particle] BackEffect0 plays at (0.00, 4.00, 0.00)"));
        Assert.Equal(1, Count("[audio] CombCon plays land1"));
        Engine.Frame();
        // The score pulses after a landing: its scale differs from 1 the next frame and is back to
        // 1 within 20 frames.
        Assert.NotEqual(1, Get("Score").transform.localScale.x);
        Frames(20);
        Assert.Equal(1, Get("Score").transform.localScale.x);
    }

    [Fact]
    public void TheGameStartsStandingByWithTheBoardHidden()
    {
        Engine.Load("BelbenixVer3Scene");
        // Disabled before the first frame, so the check covers the hidden board and the StandBy
        // state without the GameOver script running.
        Get("GameOver").GetComponent<GameOver>().enabled = false;
        Engine.Frame();
        Assert.False(Get("GameOverScreen").activeSelf);
        Assert.Equal(condition.StandBy, Get("ProceedGameCon").GetComponent<ProceedGameCon>().Condition_Property);
    }

    [Fact]
    public void EachTestKeyPlaysItsEffectAndSound()
    {
        Engine.Load("EffectTest");
        var keys = new[] { KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.G, KeyCode.H, KeyCode.I, KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.M, KeyCode.N };
        // Each key is held one frame and released the next, so every press is new; F is not among
        // the 13 keys.
        foreach (var key in keys) { Engine.Frame(key); Engine.Frame(); }
        for (int i = 0; i < 13; i++) Assert.Equal(1, Count($"[audio] tyakuti plays sound{i}"));
        // Of `Particle0` to `Particle8`, only 0, 2, 3, 4, 5, 7 and 8 must show exactly one play.
        Assert.Equal(new[] { 0, 2, 3, 4, 5, 7, 8 }, Enumerable.Range(0, 9).Where(i => Count($"[particle] Particle{i} plays") == 1));
    }

    [Fact]
    public void ALoopedEffectStopsAndIsRemoved()
    {
        Engine.Load("EffectTest");
        var looped = Get("LoopedEffect");
        Frames(120);
        // The looped effect is still alive and moving after 120 frames. By 150 its mover is
        // disabled and the object is removed.
        Assert.True(looped.GetComponent<ParticleSystem>().IsAlive(true) && looped.GetComponent<CFX_Demo_Translate>().enabled);
        Frames(30);
        Assert.False(looped.GetComponent<CFX_Demo_Translate>().enabled);
        Assert.DoesNotContain(looped, Engine.Objects);
    }

    [Fact]
    public void EffectsTurnAndMove()
    {
        Engine.Load("EffectTest");
        Frames(50);
        Assert.Equal(90, Get("Rotator").transform.eulerAngles.z, 0.01f);
        var angles = Get("RandomDir").transform.eulerAngles;
        Assert.True(angles.x == 0 && angles.z == 0 && angles.y >= 90 && angles.y <= 180);
        var translated = Get("LoopedEffect").transform;
        Assert.Equal((0f, 0f), (translated.localEulerAngles.x, translated.localEulerAngles.y));
        Assert.Equal(1, translated.position.z, 0.01f);
        var random = Get("RandomTranslate").transform.position;
        // The moved object ends at y = -9.81 and z between 0 and 1.01 after 50 frames.
        Assert.Equal(-9.81f, random.y, 0.01f);
        Assert.InRange(random.z, 0f, 1.01f);
    }

    [Fact]
    public void TheCameraCirclesItsCentre()
    {
        Engine.Load("EffectTest");
        Frames(50);
        var camera = Get("Camera").transform.position;
        // The distance from the centre line is √(5² + 8.66²) ≈ 10, the same radius as the still
        // position `(0, 1, -10)` in the last test. The camera has swung about 30 degrees around it
        // at height 1.
        Assert.Equal(-5, camera.x, 0.01f);
        Assert.Equal(1, camera.y, 0.01f);
        Assert.Equal(-8.66f, camera.z, 0.01f);
    }

    [Fact]
    public void TheBookThanksAndMovesAlongItsTrack()
    {
        Engine.Load("EffectTest");
        Frames(10);
        Assert.Equal(1, Count("Thanks for buying this,"));
        Assert.Equal(-0.5f, Get("Book").transform.position.z, 0.001f);
        Frames(40);
        // 50 × 0.02 / 125 = 0.008, the book's z after 50 frames, checked within 0.0001.
        Assert.Equal(50 * 0.02f / 125, Get("Book").transform.position.z, 0.0001f);
    }

    [Fact]
    public void Rule_NoJumpInTheAir()
    {
        Engine.Load("BelbenixVer3Scene");
        // Space in the sixth frame comes before the player has landed, so the body is still
        // falling two frames later.
        Frames(5);
        Engine.Frame(KeyCode.Space);
        Frames(2);
        Assert.True(Get("Player").GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void Rule_NoBallWhileTheBulletManagerIsDisabled()
    {
        Engine.Load("BelbenixVer3Scene");
        Engine.Frame();
        // Disabled after one frame, and no ball appears in 100 frames, more than the 80 that
        // `GameWithBall` waits.
        Get("BulletManager").GetComponent<BulletManager>().enabled = false;
        Frames(100);
        Assert.Null(Get("Ball(Clone)"));
    }

    [Fact]
    public void Rule_ATriggerThatIsNotThePlayerLeavesLifeAndBallAlone_AndTheBallGoesAfterFiveSeconds()
    {
        var ball = GameWithBall();
        Player.position = new Vector3(ball.transform.position.x + 5, Player.position.y, 0);
        // With the zone off, only the ball's own timer can remove it: it is still present after
        // 240 frames and gone by 260.
        Get("DestroyZone").SetActive(false);
        Frames(100);
        Assert.True(ball.transform.position.y < -2);
        Assert.Equal(3, Life.playerLife);
        Assert.Equal(0, Count("[audio] Bullet_AS plays damage") + Count("[audio] Bullet_AS plays near"));
        Frames(140);
        Assert.Contains(ball, Engine.Objects);
        Frames(20);
        Assert.DoesNotContain(ball, Engine.Objects);
    }

    [Fact]
    public void Rule_GameOverRunsOnceAndSpaceRetriesOnlyThen()
    {
        Engine.Load("BelbenixVer3Scene");
        Frames(40);
        // Space before game over must not load the title.
        Engine.Frame(KeyCode.Space);
        Frames(80);
        Assert.Equal(0, Count("[scene] TitleMenu loaded"));
        // A life below zero triggers game over too, and across 200 frames its sound, music stop
        // and death particle each happen only once.
        Life.playerLife = -1;
        Frames(200);
        Assert.Equal((1, 1, 1), (Count("[audio] BGM stops"), Count("[audio] GameOver plays gameover"), Count("[particle] DeathEffect(Clone) plays")));
        Engine.Frame(KeyCode.Space);
        Assert.Equal(1, Count("[scene] TitleMenu loaded"));
    }

    [Fact]
    public void Rule_TheChainGrowsToFiveThenAddsFive_AndTheComboTextMovesOncePerNewDigit()
    {
        Engine.Load("BelbenixVer3Scene");
        Life.playerLife = 100;
        Frames(40);
        // `Select` is lazy: the five landings run in order only when `ToArray` below enumerates
        // `seen`, once.
        var seen = Enumerable.Range(0, 5).Select(_ =>
        {
            Land();
            return $"{Score} {Get("CombText").GetComponent<TextMeshProUGUI>().text} {Get("CombText").GetComponent<RectTransform>().anchoredPosition.x}";
        });
        // Gains of +2, +3, +4 and +5, then +5 again, give scores 3, 6, 10, 15 and 20. The combo
        // text moves from x = 400 to 460 when the score reaches two digits at 10.
        Assert.Equal(new[] { "3 +2 400", "6 +3 400", "10 +4 460", "15 +5 460", "20 +5 460" }, seen.ToArray());
        // The first four of these landings play `land1` and the fifth plays `land2`.
        Assert.Equal((4, 1), (Count("[audio] CombCon plays land1"), Count("[audio] CombCon plays land2")));
        Assert.Equal((1, 1), (Count("[particle] LandEffect1 plays"), Count("[particle] BackEffect1 plays")));
    }

    [Fact]
    public void Rule_ATestKeyPlaysOncePerPress_OneKeyAFrame()
    {
        Engine.Load("EffectTest");
        // Holding A for ten frames plays its sound once. B and C pressed in the same frame play
        // only B's sound.
        Frames(10, KeyCode.A);
        Engine.Frame();
        Engine.Frame(KeyCode.B, KeyCode.C);
        Assert.Equal((1, 1, 0), (Count("[audio] tyakuti plays sound0"), Count("[audio] tyakuti plays sound1"), Count("[audio] tyakuti plays sound2")));
    }

    [Fact]
    public void Rule_OnlyDeactivateKeepsTheEffect_AndTheCheckRestartsOnEnable()
    {
        Engine.Load("EffectTest");
        var kept = Get("KeptEffect");
        Frames(51);
        // Deactivated after 51 frames but still in the engine's objects. After being switched on
        // again, it is switched off again within 26 frames.
        Assert.False(kept.activeSelf);
        Assert.Contains(kept, Engine.Objects);
        kept.SetActive(true);
        Frames(26);
        Assert.False(kept.activeSelf);
    }

    [Fact]
    public void Rule_TheCameraStandsStillWhileRotatingIsOff()
    {
        Engine.Load("EffectTest");
        // The flag is static, so the `finally` block restores it for the tests that run after this
        // one in the same process.
        CFX_Demo_RotateCamera.rotating = false;
        try
        {
            Frames(50);
            Assert.Equal("(0.00, 1.00, -10.00)", Get("Camera").transform.position.ToString());
        }
        finally
        {
            CFX_Demo_RotateCamera.rotating = true;
        }
    }
}
