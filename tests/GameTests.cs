using System.Collections.Generic;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class GameTests : SceneTest
{
    static readonly string[] Scenes = { "Prueva", "Scene02", "EpicBossFinal", "Resultados" };

    // The main camera, with music and effects sources.
    static GameObject MainCamera()
    {
        // Tagged MainCamera so that Camera.main finds it. Its first AudioSource serves for music
        // and the second for effects, as the sound tests check.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    // The main camera carries the SoundManager and its level songs.
    static SoundManager MainCameraWithSound()
    {
        var sound = MainCamera().AddComponent<SoundManager>();
        // One song per entry of Scenes, named after its scene, so song i goes with level i.
        sound.canciones = Scenes.Select(name => new AudioClip { name = name }).ToList();
        return sound;
    }

    static PlayerMovement Walker(float x)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(x, 1, 0);
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        return player.AddComponent<PlayerMovement>();
    }

    static GameObject At(string name, float x, float y, float z)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    // The names of the targets the walker comes within reach of, in order, over the frames.
    static List<string> Visits(Transform walker, int frames, params GameObject[] targets)
    {
        var visits = new List<string>();
        for (int i = 0; i < frames; i++)
        {
            Host.Step();
            // Distance ignores the walker's height, so only x and z count; a target within 0.6
            // units is a visit.
            var near = targets.FirstOrDefault(t => Vector3.Distance(new Vector3(walker.position.x, 0, walker.position.z), t.transform.position) < 0.6f);
            // A target is recorded again only after another has been reached in between, so
            // lingering at A for several frames still gives a single A.
            if (near != null && visits.LastOrDefault() != near.name) visits.Add(near.name);
        }
        return visits;
    }

    [Fact]
    public void PlayerWalksBySpeedAndIsRefusedAtTheEdges()
    {
        // Starting at x 73 with speed 2, one step with the axis at 0.3 moves the full 2 units to
        // 75, so the move does not scale with the axis value. 75 is the right edge, and the next
        // step leaves the player there.
        var walk = Walker(73);
        walk.Horizontalspeed = 2;
        var animator = walk.GetComponent<Animator>();
        Host.SetAxis("Horizontal", 0.3f);
        Host.Step();
        Near(new Vector3(75, 1, 0), walk.transform.position);
        Assert.Equal(1, animator.GetInteger("Walking"));
        Host.Step();
        Near(new Vector3(75, 1, 0), walk.transform.position);

        // Going left from 75 reaches 73, and at x -1.5 the left edge refuses further moves. The
        // animator's Walking value follows the direction: 1, then -1, then 0 with the axis at
        // rest.
        Host.SetAxis("Horizontal", -1);
        Host.Step();
        Near(new Vector3(73, 1, 0), walk.transform.position);
        Assert.Equal(-1, animator.GetInteger("Walking"));
        walk.transform.position = new Vector3(-1.5f, 1, 0);
        Host.Step();
        Near(new Vector3(-1.5f, 1, 0), walk.transform.position);

        Host.SetAxis("Horizontal", 0);
        Host.Step();
        Assert.Equal(0, animator.GetInteger("Walking"));
    }

    [Fact]
    public void NpcTalksWhenThePlayerIsCloseGivesItsItemAndTheBoxHidesAgain()
    {
        // The dialogue text, its box and the item symbol all start hidden; the box carries the
        // script that hides it after deactiveTime.
        var sound = MainCameraWithSound();
        var walk = Walker(0);
        var text = new GameObject("Dialogue").AddComponent<Text>();
        text.gameObject.SetActive(false);
        var box = new GameObject("Box");
        box.SetActive(false);
        var image = box.AddComponent<Image>();
        var hide = box.AddComponent<DesactiveDiaogue>();
        hide.dialogo = text;
        hide.deactiveTime = 1;
        var symbol = new GameObject("Symbol");
        symbol.SetActive(false);

        var npc = At("NPC", 10, 1, 0);
        npc.tag = "item";
        npc.AddComponent<BoxCollider2D>().isTrigger = true;
        var logic = npc.AddComponent<NPCLogic>();
        (logic.player, logic.dialogue, logic.dialogueBox, logic.simboloDelItem) = (walk.gameObject, text, image, symbol);
        logic.texto01 = "Hola";
        logic.DialogueSound = new AudioClip();

        Host.Step();
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.False(box.activeSelf);

        // Standing at (10, 1, 5), the player is close enough. Space plays the dialogue sound on
        // the effects source, shows the text, box and symbol, and gives one item; a second Space
        // gives no second item.
        walk.transform.position = new Vector3(10, 1, 5);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Same(logic.DialogueSound, sound.sfx.clip);
        Assert.True(sound.sfx.isPlaying);
        Assert.Equal("Hola", text.text);
        Assert.True(text.gameObject.activeSelf && box.activeSelf && symbol.activeSelf);
        Assert.Equal(1, walk.itemCount);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(1, walk.itemCount);

        // Whole frames adding up to just under 1.1 seconds get past the one-second deactiveTime,
        // after which the text and the box are hidden again.
        Host.Step((int)(1.1f / Host.FrameTime));
        Assert.False(text.gameObject.activeSelf || box.activeSelf);

        walk.transform.position = new Vector3(0, 1, 0);
        Host.Step();
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(1, walk.itemCount);
    }

    [Theory]
    [InlineData(2, null)]
    [InlineData(3, "Resultados")]
    [InlineData(4, "Resultados")]
    public void VirtualizacionLoadsSceneThreeOnceThreeItemsAreHeld(int items, string scene)
    {
        // Two steps let the player standing on the portal set it off. Fewer than three items load
        // nothing, and three or more load Resultados.
        var portal = At("Portal", 10, 1, 0);
        portal.AddComponent<BoxCollider2D>().isTrigger = true;
        portal.AddComponent<Virtualizacion>();
        Walker(10).itemCount = items;
        Host.Step(2);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpaceAdvancesToTheChosenBuildScene()
    {
        // escenaACargar 2 picks the third build scene, EpicBossFinal; nothing loads until Space is
        // pressed.
        new GameObject("Intro").AddComponent<AvanzarEscena>().escenaACargar = 2;
        Host.Step();
        Assert.Null(SceneManager.GetActiveScene().name);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal("EpicBossFinal", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameManagerPlaysEachLevelsSongOnLoad()
    {
        var sound = MainCameraWithSound();
        var manager = sound.gameObject.AddComponent<GameManager>();
        Assert.Same(manager, GameManager.GetInstancia());
        // Levels are loaded from last to first. After each step the scene, the manager's index and
        // the song on the camera's first source all match level i.
        for (int i = Scenes.Length - 1; i >= 0; i--)
        {
            manager.CargarNivel(i);
            Host.Step();
            Assert.Equal(Scenes[i], SceneManager.GetActiveScene().name);
            Assert.Equal(i, manager.actualEsceneIndex);
            Assert.Same(sound.canciones[i], sound.GetComponent<AudioSource>().clip);
        }
    }

    [Fact]
    public void SoundManagerKeepsTheFirstSurvivesLoadsAndPlaysItsClips()
    {
        var sound = MainCameraWithSound();
        var sources = Camera.main.GetComponents<AudioSource>();
        Assert.Same(sources[0], sound.musica);
        Assert.Same(sources[1], sound.sfx);
        // A second SoundManager is destroyed within one step and then compares equal to null,
        // while GetInstancia still returns the first one, which also outlives the scene load
        // below.
        var second = new GameObject("Second").AddComponent<SoundManager>();
        Host.Step();
        Assert.True(second == null);
        Assert.Same(sound, SoundManager.GetInstancia());

        SceneManager.LoadScene("Scene02");
        Host.Step();
        Assert.False(sound == null);
        var (effect, music) = (new AudioClip(), new AudioClip());
        // Effects go to the second source and play; music goes to the first, where
        // TocaCancionDeNivel(3) then puts song 3.
        sound.playSFX(effect);
        sound.playMusic(music);
        Assert.True(sources[1].clip == effect && sources[0].clip == music && sources[1].isPlaying);
        sound.TocaCancionDeNivel(3);
        Assert.Same(sound.canciones[3], sources[0].clip);

        // A manager apart from the camera plays on the next scene's camera once the old one is gone.
        Object.DestroyImmediate(sound.gameObject);
        MainCamera();
        var apart = new GameObject("Sound").AddComponent<SoundManager>();
        SceneManager.LoadScene("Scene02");
        Host.Step();
        // The clips reach the sources of a camera made after the load, not of the one present when
        // the manager was added.
        sources = MainCamera().GetComponents<AudioSource>();
        apart.playSFX(effect);
        apart.playMusic(music);
        Assert.True(sources[1].clip == effect && sources[0].clip == music && sources[1].isPlaying);
    }

    [Fact]
    public void RFiresASoulStrikeOncePerCooldown()
    {
        // A player at (1, 2, 3) with bullet speed 10 and a one-second cooldown. R fires a single
        // bullet that starts at the player's position.
        var player = At("Player", 1, 2, 3);
        var gun = player.AddComponent<AI_JugadorDisparo>();
        gun.velocidadbala = 10;
        gun.tiempoentredisparos = 1;
        Host.Step();
        Host.Press(KeyCode.R);
        Host.Step();
        var bullet = ((MovimientoBala)Assert.Single(Object.FindObjectsOfType(typeof(MovimientoBala)))).GetComponent<Rigidbody>();
        Near(new Vector3(1, 2, 3), bullet.transform.position);
        Near(new Vector3(-1, 1, 10), bullet.velocity);

        // R pressed on the very next frame falls inside the cooldown and fires nothing; 50 frames
        // later R fires a second bullet.
        Host.Press(KeyCode.R);
        Host.Step();
        Assert.Single(Object.FindObjectsOfType(typeof(MovimientoBala)));
        Host.Step(50);
        Host.Press(KeyCode.R);
        Host.Step();
        Assert.Equal(2, Object.FindObjectsOfType(typeof(MovimientoBala)).Length);
    }

    [Fact]
    public void BulletTakesALifeFromAnEnemyPassesOtherHitsAndExpires()
    {
        // A wall stands on the bullet's path before the enemy at z 3. The bullet goes past it,
        // takes one life (5 to 4) from the enemy tagged Enemigo, and is destroyed.
        At("Wall", 0, 0, 1).AddComponent<BoxCollider>();
        var enemy = At("Enemy", 0, 0, 3);
        enemy.tag = "Enemigo";
        enemy.AddComponent<BoxCollider>();
        var life = enemy.AddComponent<AI_VidaEnemigo>();
        life.vidaenemigo = 5;
        var bullet = (GameObject)Object.Instantiate(Resources.Load("SoulStrike"));
        bullet.GetComponent<Rigidbody>().velocity = Vector3.forward * 10;
        Host.Step(20);
        Assert.Equal(4, life.vidaenemigo);
        Assert.True(bullet == null);

        // A bullet fired upward hits nothing. It is still there after 2.9 seconds and gone by 3.1,
        // so it lasts about three seconds.
        var stray = (GameObject)Object.Instantiate(Resources.Load("SoulStrike"));
        stray.GetComponent<Rigidbody>().velocity = Vector3.up;
        Host.Step((int)(2.9f / Host.FrameTime));
        Assert.False(stray == null);
        Host.Step((int)(0.2f / Host.FrameTime));
        Assert.True(stray == null);
    }

    [Fact]
    public void EnemyAtZeroLifeLeavesAnEmotionVanishesOrStaysByType()
    {
        var lives = new[] { 1, 2, 3 }.Select(type =>
        {
            var life = At("Enemy" + type, type * 10, 0, 0).AddComponent<AI_VidaEnemigo>();
            (life.tipoenemigo, life.vidaenemigo) = (type, 1);
            return life;
        }).ToArray();
        Host.Step();
        Assert.Equal(3, Host.Objects.Count);
        foreach (var life in lives) life.Quitarvida(1);
        Host.Step();
        // At zero life, type 1 leaves an emotion at its spot and vanishes, type 2 vanishes leaving
        // nothing, and type 3 stays.
        Assert.Equal(new[] { "Emocion(Clone)", "Enemy3" }, Host.Objects.Select(g => g.name).OrderBy(n => n));
        Near(new Vector3(10, 0, 0), GameObject.Find("Emocion(Clone)").transform.position);
        // Ganarvida adds to the life that is left: 0 + 2 = 2.
        lives[2].Ganarvida(2);
        Assert.Equal(2, lives[2].vidaenemigo);
    }

    [Fact]
    public void PlayerTouchingEmotionsFillsTheBagAndTheThirdLoadsTheLevel()
    {
        var player = At("Player", 0, 0, 0);
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        var bag = player.AddComponent<AI_BolsaJugador>();
        bag.nivel = "Resultados";
        // Three emotions at x 5, 10 and 15; the player then steps onto the first two in turn.
        for (int i = 1; i <= 3; i++) ((GameObject)Object.Instantiate(Resources.Load("Emocion"))).transform.position = new Vector3(i * 5, 0, 0);
        Host.Step();
        for (int i = 1; i <= 2; i++)
        {
            player.transform.position = new Vector3(i * 5, 0, 0);
            Host.Step();
        }
        // Each touch raises emocion, logs the new count and removes that emotion, leaving one. No
        // level loads below three.
        Assert.Equal(2, bag.emocion);
        Assert.Equal(new[] { "Emociones 1", "Emociones 2" }, Log);
        Assert.Single(Object.FindObjectsOfType(typeof(AI_Item)));
        Assert.Null(SceneManager.GetActiveScene().name);

        // The third touch loads the level named in nivel.
        player.transform.position = new Vector3(15, 0, 0);
        Host.Step();
        Assert.Equal("Emociones 3", Log.Last());
        Assert.Equal("Resultados", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EnemySpinsUntilItSeesThePlayerThenTurnsAndClosesIn()
    {
        // The player stands behind the enemy at z -30, outside its view; obstacles is a mask
        // holding only layer 8.
        var player = At("Player", 0, 0, -30);
        player.tag = "Player";
        var enemy = new GameObject("Enemy").AddComponent<AI_EnemigoNormal>();
        (enemy.vision, enemy.angulovision, enemy.velocidad_rotacion, enemy.velocidadmovimiento) = (50, 90, 1, 5);
        (enemy.velocidadgiro, enemy.nuevogiro, enemy.obstaculos) = (90, 100, 1 << 8);
        Host.Step(10);
        Near(Vector3.zero, enemy.transform.position);
        Near(new Vector3(0, 342, 0), enemy.transform.rotation.eulerAngles, 0.1f);

        // The player is now in front, but a layer 8 wall at z 15 blocks the view. With turning
        // stopped, the enemy stays where it is.
        player.transform.position = new Vector3(0, 0, 30);
        var wall = At("Wall", 0, 0, 15);
        wall.layer = 8;
        wall.AddComponent<BoxCollider>();
        enemy.velocidadgiro = 0;
        Host.Step(10);
        Near(Vector3.zero, enemy.transform.position);

        // Without the wall the enemy sees the player and moves about one unit in ten steps. It
        // still faces 5 to 8 degrees off +z, so it turns toward the player gradually.
        Object.DestroyImmediate(wall);
        Host.Step(10);
        Near(new Vector3(-10, 0, 20).normalized, enemy.transform.position);
        Assert.InRange(Vector3.Angle(enemy.transform.forward, Vector3.forward), 5, 8);
    }

    [Fact]
    public void WalkerTurnsAndWalksItsWaypointsInALoop()
    {
        var (a, b) = (At("A", 0, 0, 5), At("B", 5, 0, 5));
        var walker = new GameObject("Walker").AddComponent<AI_CaminataEnemigoconEmocion>();
        walker.objetivo_recorrido = new[] { a.transform, b.transform };
        (walker.velocidad, walker.llegada, walker.velocidad_rotacion) = (10, 0.5f, 10);
        // A lies straight ahead, so a single step is enough to face it within 0.1 degrees. Over
        // 110 frames the walker reaches A, B, A, B, looping back after the last waypoint.
        Host.Step();
        Assert.True(Vector3.Angle(Vector3.forward, walker.transform.forward) < 0.1f);
        Assert.Equal(new[] { "A", "B", "A", "B" }, Visits(walker.transform, 110, a, b));
    }

    [Fact]
    public void PatrolFollowsWaypointsChasesAPlayerInItsTriggerAndStopsWhenThePlayerLeaves()
    {
        var (a, b) = (At("A", 0, 0, 5), At("B", 5, 0, 5));
        var enemy = new GameObject("Enemy");
        // The enemy's trigger box is scaled up four times, and it moves through its NavMeshAgent
        // at speed 10.
        enemy.transform.localScale = new Vector3(4, 4, 4);
        enemy.AddComponent<BoxCollider>().isTrigger = true;
        enemy.AddComponent<NavMeshAgent>().speed = 10;
        var patrol = enemy.AddComponent<AI_RecorridoEnemigoEmocion>();
        patrol.objetivo_recorrido = new[] { a.transform, b.transform };
        (patrol.llegada, patrol.velocidad_rotacion, patrol.distanciajugador) = (0.5f, 10, 1);
        Assert.Equal(new[] { "A", "B", "A" }, Visits(enemy.transform, 80, a, b));

        // The player and an untagged stranger wait at (20, 0, 20) with colliders. The player is
        // tagged only after a step, just before it is moved into the trigger, which sets jugador.
        var player = At("Player", 20, 0, 20);
        player.AddComponent<BoxCollider>();
        var stranger = At("Stranger", 20, 0, 20);
        stranger.AddComponent<BoxCollider>();
        Host.Step();
        player.tag = "Player";
        player.transform.position = enemy.transform.position;
        Host.Step(5);
        Assert.True(patrol.jugador);
        // After the player moves 1.5 units away on x and z, twenty steps bring the enemy to one
        // unit short of it on each of those axes.
        player.transform.position += new Vector3(1.5f, 0, 1.5f);
        Host.Step(20);
        Near(player.transform.position - new Vector3(1, 0, 1), enemy.transform.position);

        // The untagged stranger entering and leaving the trigger leaves jugador set; only the
        // player leaving clears it.
        stranger.transform.position = enemy.transform.position;
        Host.Step();
        stranger.transform.position = new Vector3(20, 0, 20);
        Host.Step();
        Assert.True(patrol.jugador);
        player.transform.position = new Vector3(20, 0, 20);
        Host.Step();
        Assert.False(patrol.jugador);
    }

    [Fact]
    public void FlyCameraMovesAndLooksOnlyWhileTheRightButtonIsHeld()
    {
        var fly = new GameObject("Fly Camera").AddComponent<AI_Camera_Fly>();
        fly.CameraSpeed = 5;
        // While the right mouse button is up, W, S and Mouse Y do nothing: no movement and no
        // rotation.
        Host.Press(KeyCode.W);
        Host.Press(KeyCode.S);
        Host.SetAxis("Mouse Y", 1);
        Host.Step(10);
        Near(Vector3.zero, fly.transform.position);
        Assert.Equal(Quaternion.identity, fly.transform.rotation);

        Host.SetAxis("Mouse Y", 0);
        Host.Press(KeyCode.Mouse1);
        Host.Step(10);
        Near(new Vector3(0, 0, 1), fly.transform.position);
        Host.Release(KeyCode.W);
        Host.Press(KeyCode.Q);
        Host.Step(10);
        Near(Vector3.zero, fly.transform.position);
        Host.Release(KeyCode.S);
        Host.Step(10);
        Near(new Vector3(0, -1, 0), fly.transform.position);

        // Mouse_X turns only about y: Mouse X 1 gives 15 degrees in one step, and Mouse Y 3 is
        // ignored. Mouse_X_and_Y then brings yaw to 45 and pitch to 300 over two steps, and
        // Mouse_Y changes only the pitch.
        fly.axes = AI_Camera_Fly.RotationAxes.Mouse_X;
        Host.SetAxis("Mouse X", 1);
        Host.SetAxis("Mouse Y", 3);
        Host.Step();
        Near(new Vector3(0, 15, 0), fly.transform.localEulerAngles, 0.1f);
        fly.axes = AI_Camera_Fly.RotationAxes.Mouse_X_and_Y;
        Host.Step(2);
        Near(new Vector3(300, 45, 0), fly.transform.localEulerAngles, 0.1f);
        fly.axes = AI_Camera_Fly.RotationAxes.Mouse_Y;
        Host.SetAxis("Mouse Y", -2);
        Host.Step();
        Near(new Vector3(330, 45, 0), fly.transform.localEulerAngles, 0.1f);
    }

    [Fact]
    public void RecordingCameraFixesTheFrameStepAndItsAnimationEventEndsPlay()
    {
        // FpsRecordSpeed 25 fixes each step at 1/25 second, so five steps advance the time by 0.2
        // seconds.
        var recorder = new GameObject("Recording Camera").AddComponent<AI_Camera_Anim>();
        recorder.FpsRecordSpeed = 25;
        Host.Step();
        float start = Time.time;
        Host.Step(5);
        Assert.Equal(start + 5 / 25f, Time.time, 4);

        // Sending the animation event by name ends play mode, after which a step no longer
        // advances the time.
        recorder.gameObject.SendMessage("Deo_StopAnimationClip");
        Assert.False(EditorApplication.isPlaying);
        Host.Step();
        Assert.Equal(start + 5 / 25f, Time.time, 4);
    }
}
