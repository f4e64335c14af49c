// The host's part that the game's scenes play in Unity: each builder makes a scene's objects, attaches the scripts and wires their fields.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(int index)
    {
        // Index 0 is the title, 1 the level, 2 how-to-play and 4 game over. Any other index builds
        // no objects, leaving an empty scene.
        if (index == 0)
        {
            // A clip's length is how long the AudioSource reports isPlaying after Play. At a
            // sixtieth of a second a frame, the 30-second title music lasts 1800 frames.
            WithAudio("Title").AddComponent<TilePageScript>().titleSound = Clip("titleSound", 30);
            new GameObject("StartButton").AddComponent<StartButtonScript>();
            new GameObject("HowToPlayButton").AddComponent<HowToPlayButtonScript>();
        }
        else if (index == 2)
        {
            WithAudio("HowToPlay").AddComponent<HowToPlayMusicScript>().titleSound = Clip("titleSound", 30);
            BackButton();
        }
        else if (index == 4)
        {
            WithAudio("GameOver").AddComponent<GameOverMusic>().titleSound = Clip("titleSound", 30);
            BackButton();
        }
        else if (index == 1)
        {
            Level();
        }
    }

    static void Level()
    {
        // The Animator on Lives holds the Lives parameter that the tests read as the count.
        GameObject lives = new GameObject("Lives");
        lives.AddComponent<Animator>();
        lives.AddComponent<LivesScript>();
        // The star count is kept as text, starting at "0", and the tests compare it as a string.
        Text starNumber = new GameObject("StarNumber").AddComponent<Text>();
        starNumber.text = "0";

        GameObject windmill = WithAudio("windmill");
        windmill.transform.position = new Vector3(93, 3, 0);
        // The Renderer gives the windmill a material colour, which the tests see turn red and then
        // black.
        windmill.AddComponent<Renderer>();
        windmill.AddComponent<windmillScipt>().blowSound = Clip("blowSound", 2);

        // A quarter turn about z: its local y points along +x, the way ProjectileScript flies it.
        GameObject projectile = new GameObject("Projectile", false) { tag = "Projectile" };
        projectile.transform.rotation = new Quaternion(0, 0, -0.70710678f, 0.70710678f);
        projectile.AddComponent<ProjectileScript>();
        Box(projectile, 0.4f, 0.4f, true);

        GameObject player = WithAudio("Player");
        player.transform.position = new Vector3(0, 1, 0);
        // The controller is 2 high, so a centre at y 1 puts its bottom on the floor top at 0. A
        // standing player has y 1 throughout the tests.
        player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        player.AddComponent<Animator>();
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        playerScript.windmill = windmill.transform;
        playerScript.Lives = lives.transform;
        playerScript.StarNumber = starNumber;
        playerScript.projectilePrefab = projectile.transform;
        playerScript.jumpSound = Clip("jumpSound", 0.5f);
        playerScript.shootSound = Clip("shootSound", 0.5f);
        playerScript.powerUpSound = Clip("powerUpSound", 1);

        GameObject camera = WithAudio("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        CameraScript cameraScript = camera.AddComponent<CameraScript>();
        cameraScript.player = player.transform;
        cameraScript.titleSound = Clip("titleSound", 30);

        // Floor tops are at y 0, with a pit from x 60 to 63.
        Box(Make("Floor", 17.5f, -1), 85, 2, false);
        // The first floor spans x -25 to 60 (17.5 ± 42.5) and the second spans 63 to 160 (111.5 ±
        // 48.5). Both are 2 thick and centred at y -1.
        Box(Make("Floor", 111.5f, -1), 97, 2, false);
        // Stars are 0.5 trigger boxes at y 1, level with the player's centre, so walking into one
        // overlaps it.
        Box(Make("Star", 5, 1), 0.5f, 0.5f, true).AddComponent<StarScript>().Player = player.transform;
        Box(Make("Star", 8, 1), 0.5f, 0.5f, true).AddComponent<StarScript>().Player = player.transform;

        // The golfie patrols between BlockCollide and Floor(1).
        Box(Make("BlockCollide", 14, 0.3f), 1, 0.6f, false);
        Box(Make("Floor(1)", 26, 0.3f), 1, 0.6f, false);
        // The golfie carries two colliders. Its CharacterController is a solid unit cube whose
        // bottom sits on the floor when its centre is at 0.5. It also has a 0.8 trigger box, which
        // gives the trigger contacts; Move skips colliders on the mover's own object.
        GameObject golfie = WithAudio("Golfie");
        golfie.transform.position = new Vector3(20, 0.5f, 0);
        golfie.transform.localScale = new Vector3(0.3f, 0.3f, 0.6f);
        golfie.AddComponent<CharacterController>();
        Box(golfie, 0.8f, 0.8f, true);
        // One clip object is shared by both golfie scripts.
        AudioClip deathSound = Clip("deathSound", 0.5f);
        golfie.AddComponent<GolfiesScript>().deathSound = deathSound;
        GolfieCollideScript golfieCollide = golfie.AddComponent<GolfieCollideScript>();
        golfieCollide.Player = player.transform;
        golfieCollide.Golfie = golfie.transform;
        golfieCollide.deathSound = deathSound;
        golfieCollide.extraLife = Clip("extraLife", 0.5f);

        // The spikes are a trigger, so the player walks into them and never stands on them.
        GameObject spikes = Box(Make("Spikes", 35, 0.3f), 1, 0.6f, true);
        spikes.AddComponent<AudioSource>();
        SpikesScript spikesScript = spikes.AddComponent<SpikesScript>();
        spikesScript.Player = player.transform;
        spikesScript.extraLife = Clip("extraLife", 0.5f);

        Box(Make("PowerUp", 40, 1), 0.5f, 0.5f, true).AddComponent<PowerUpScript>();
        // The platform is 6 wide and 2 high at y 1.5, so its top is at 2.5 and a player standing
        // on it has centre 3.5. The small one's top is 2 + 0.25 = 2.25, which gives 3.25.
        Box(Make("Platform", 45, 1.5f), 6, 2, false).AddComponent<PlatformScript>().Player = player.transform;
        Box(Make("SmallPlatform", 52, 2), 3, 0.5f, false).AddComponent<SmallPlatformScript>().Player = player.transform;

        // The shard is a trigger at x 150, near the far end of the second floor.
        GameObject shard = Box(Make("Shard", 150, 1), 1, 1, true);
        shard.AddComponent<AudioSource>();
        shard.AddComponent<shardScript>().winSound = Clip("winSound", 3);
    }

    static void BackButton()
    {
        WithAudio("BackButton").AddComponent<BackButtonScript>().buttonSound = Clip("buttonSound", 0.5f);
    }

    /// <summary>
    /// Each object that plays a sound gets its AudioSource here, and the tests read the clip last
    /// set on it.
    /// </summary>
    static GameObject WithAudio(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<AudioSource>();
        return gameObject;
    }

    static GameObject Make(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// Adds a Collider box 1 deep, centred on the object's position, and returns the object so that
    /// a script can be added on the same line.
    /// </summary>
    static GameObject Box(GameObject gameObject, float width, float height, bool isTrigger)
    {
        Collider collider = gameObject.AddComponent<Collider>();
        collider.size = new Vector3(width, height, 1);
        collider.isTrigger = isTrigger;
        return gameObject;
    }

    /// <summary>
    /// A clip carries only a name and a length in seconds.
    /// </summary>
    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }
}
