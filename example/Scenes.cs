// The scenes, built in code as their scene files would hold them: the fields that the editor
// would set, [SerializeField] ones included, are set here.
using System.Linq;
using System.Reflection;
using ClearSky;
using TMPro;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Layer index of the ground; the masks below shift it into bit 8 (1 &lt;&lt; 8 = 256), so the
    /// ray casts of isLanding and PlayerBehaviour see the ground and no other box of this scene.
    /// </summary>
    const int GroundLayer = 8;

    public static void Register()
    {
        // The title scene holds one object, which carries only a SceneChange script.
        Engine.Register("TitleMenu", () => new GameObject("SceneChange").AddComponent<SceneChange>());
        Engine.Register("BelbenixVer3Scene", Game);
        Engine.Register("EffectTest", EffectTest);
    }

    static void Game()
    {
        // Script order: CombCon's Update runs before isLanding's, and isLanding's before
        // PlayerBehaviour's, so a landing scores before isLanding clears the flag and a jump arms it after.
        var canvas = Obj("Canvas");
        var screen = Obj("GameOverScreen", parent: canvas);
        var score = Text("Score", canvas);
        var combText = Text("CombText", canvas);
        var combCon = Obj("CombCon", parent: canvas);
        // Components added here are not woken yet: Engine.Load sets building, so Awake and
        // OnEnable wait until every object of the scene exists.
        Add<CombCon>(combCon, "audioSource", combCon.AddComponent<AudioSource>());
        Add<Comb_TextCon>(combText, "Num_Comb_Object", combText);
        // Fields go in name and value pairs; Point_Text takes the text component while
        // Comb_TextMesh takes its whole object, and each value must already have the field's type.
        Add<ShakeCombCon>(Obj("ShakeCombCon", parent: canvas), "PunchObject", score, "force", 0.5f, "time", 0.3f, "sindou", 5, "range", 1f,
            "Point_Text", score.GetComponent<TextMeshProUGUI>(), "Comb_TextMesh", combText);

        var ground = Obj("Ground", 0, -1);
        ground.layer = GroundLayer;
        Box(ground, 20, 1, false);
        // The player falls under gravity, and Step pushes its solid box up out of the ground,
        // which has no body, so it rests at y = -1 + (1 + 1) / 2 = 0.
        var player = Obj("Player", 0, 2);
        player.tag = "Player";
        var body = player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        var controller = player.AddComponent<DemoCollegeStudentController>();
        // Obj takes world coordinates, so the leg sits 0.4 below the player's centre and follows
        // it as a child.
        var leg = Obj("Leg", 0, 1.6f, parent: player); // 0.1 above the ground when standing: within the 0.2 ray, out of it after a jump's first step
        leg.tag = "ParticlePosLeg";
        // Send walks the components in the order they were added, so this line must stay above the
        // PlayerBehaviour one for the update order stated above.
        Add<isLanding>(leg, "groundLayer", (LayerMask)(1 << GroundLayer));
        Add<PlayerBehaviour>(player, "_PlayerSpeed", 5f, "_JumpPower", 350f, "_rb", body, "groundLayer", (LayerMask)(1 << GroundLayer));
        Add<CameraBehaviour>(Obj("Main Camera", 0, 6, -10), "Player", player);

        var backPos = Obj("BackEffectPos", 0, 4);
        var effects = Enumerable.Range(0, 4).Select(i =>
        {
            var effect = Obj(i < 2 ? $"LandEffect{i}" : $"BackEffect{i - 2}");
            // playOnAwake is off, so waking the scene plays nothing and the effect waits to be
            // played.
            Add<ParticleSystem>(effect, "playOnAwake", false);
            // Indices 0 and 1 are landing effects and 2 and 3 background ones, matching the slices
            // effects[..2] and effects[2..] below.
            Add<ParticleCon>(effect, "Kindeffect", i < 2 ? Effect.Landing : Effect.Background, "BackeffectPos", backPos.transform);
            return effect;
        }).ToArray();
        Add<showPaticleCon>(Obj("showPaticleCon"), "ParticleObjects", effects[..2], "ParticleObjects_background", effects[2..],
            "LandSounds", new[] { Clip("land0"), Clip("land1"), Clip("land2") });

        var ball = Obj("Ball");
        ball.AddComponent<Rigidbody2D>();
        Box(ball, 0.5f, 0.5f, true);
        Add<BulletBehaviour>(ball, "dropAudio", Clip("drop"), "damageAudio", Clip("damage"), "damageParticle", EffectPrefab("DamageEffect"));
        var near = Obj("Near", parent: ball);
        // A trigger box wider than the ball, 3 by 0.5, on a child object.
        Box(near, 3, 0.5f, true);
        Add<BulletNear>(near, "nearAudio", Clip("near"), "nearParticle", EffectPrefab("NearEffect"));
        // MarkPrefab takes the ball and every object under it at the time of the call, so Near
        // must be made first; the template stays out of the scene, and its body does not fall,
        // until Instantiate clones it.
        Engine.MarkPrefab(ball);
        var manager = Add<BulletManager>(Obj("BulletManager"), "BulletPrefab", ball, "Player", player, "cooldownBullet", 1f);
        // This AudioSource has no clip, so waking it plays nothing.
        Obj("Bullet_AS").AddComponent<AudioSource>();
        // A trigger strip 40 wide, centred at y = -6 below the ground, which bodies falling past
        // the ground reach.
        var zone = Obj("DestroyZone", 0, -6);
        Box(zone, 40, 2, true);
        zone.AddComponent<DestroyBullet>();

        // With a clip and playOnAwake left true, OnEnable plays the music once the scene wakes.
        var bgm = Add<AudioSource>(Obj("BGM"), "clip", Clip("bgm"));
        var gameOver = Obj("GameOver");
        // Disabled before the scene wakes, so the game-over sound stays silent; enabling it later
        // wakes it, and OnEnable then plays the clip.
        Add<AudioSource>(gameOver, "clip", Clip("gameover")).enabled = false;
        Add<GameOver>(gameOver, "player", player, "demoCollegeStudentController", controller, "gameoverScene", screen,
            "bulletManager", manager, "DieParticle", EffectPrefab("DeathEffect"), "BGM", bgm);
        Add<ProceedGameCon>(Obj("ProceedGameCon"), "Board_gameOver", screen);
    }

    static void EffectTest()
    {
        // Nine particle systems as children, none playing on wake, and thirteen named clips.
        var keys = Obj("tyakuti");
        keys.AddComponent<AudioSource>();
        Add<tyakuti>(keys,
            "tyakutiparticals", Enumerable.Range(0, 9).Select(i => Add<ParticleSystem>(Obj($"Particle{i}", parent: keys), "playOnAwake", false)).ToArray(),
            "tyakutisounds", Enumerable.Range(0, 13).Select(i => Clip($"sound{i}")).ToArray());

        var looped = Obj("LoopedEffect", -4);
        // A duration of 100 s keeps the system alive for 5000 frames of 0.02 s unless it is
        // stopped.
        Add<ParticleSystem>(looped, "duration", 100f);
        looped.AddComponent<CFX_AutoStopLoopedEffect>();
        looped.AddComponent<CFX_AutoDestructShuriken>();
        Add<CFX_Demo_Translate>(looped, "speed", 1f);
        var kept = Obj("KeptEffect", 4);
        kept.AddComponent<ParticleSystem>();
        // OnlyDeactivate is set here, unlike on LoopedEffect, which keeps the default.
        Add<CFX_AutoDestructShuriken>(kept, "OnlyDeactivate", true);
        Add<CFX_AutoRotate>(Obj("Rotator", -2), "rotation", new Vector3(0, 0, 90));
        Add<CFX_Demo_RandomDir>(Obj("RandomDir", 2), "min", new Vector3(0, 90, 0), "max", new Vector3(0, 180, 0));
        Add<CFX_Demo_RandomDirectionTranslate>(Obj("RandomTranslate"), "speed", 1f, "gravity", true);
        Add<CFX_Demo_RotateCamera>(Obj("Camera", 0, 1, -10), "rotationCenter", Obj("RotationCenter").transform);
        Obj("Book", 0, 0, -1).AddComponent<Move>();
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are world coordinates, and the local
    /// offset is what is left after subtracting the parent's position.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>Adds the component and sets its fields by name, as the editor would.</summary>
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        // Pairs are read two at a time; a name that GetField cannot find makes it return null and
        // SetValue throw, and an odd count leaves the last name without a value and throws as
        // well.
        var c = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }

    /// <summary>
    /// Clips carry a name only, which the audio stub prints.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Box(GameObject o, float width, float height, bool trigger) =>
        Add<BoxCollider2D>(o, "size", new Vector2(width, height), "isTrigger", trigger);

    static GameObject Text(string name, GameObject parent)
    {
        var o = Obj(name, parent: parent);
        // Attach swaps the plain Transform for this RectTransform, keeping the parent and position
        // and moving the children onto it.
        o.AddComponent<RectTransform>();
        o.AddComponent<TextMeshProUGUI>();
        return o;
    }

    /// <summary>An effect prefab: a particle system that removes itself once it is done.</summary>
    static GameObject EffectPrefab(string name)
    {
        var o = Obj(name);
        // Plays on wake by default, so each clone starts its 4 s effect when Instantiate wakes it.
        Add<ParticleSystem>(o, "duration", 4f);
        o.AddComponent<CFX_AutoDestructShuriken>();
        // Marked so that the template itself never plays or appears in the scene.
        Engine.MarkPrefab(o);
        return o;
    }
}
