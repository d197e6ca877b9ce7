/*
 * Builds the two scenes for the host's scene manager. Register maps each scene name to its
 * builder, and the engine later clears the live objects and runs that builder. Each builder
 * creates live objects, and Prefab pulls finished bodies out of Engine.objects so Instantiate can
 * copy them as templates. BuildLevel builds the templates first, then the player and spawner that
 * reference them, then the HUD. Placeholders and wiring are shared: both enemy bullet users get
 * one prefab, and every projectile gets the same hit sound and explosion.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes as the editor's would: objects, tags, components, and the public fields
/// wired as in the inspector. Sprites and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    public const string MainMenu = "mainMenu";
    public const string Level = "sampleScene";

    /// <summary>
    /// Assigning by name replaces an earlier builder, so Program.Load can register before every
    /// load without adding duplicates.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(MainMenu, BuildMainMenu);
        SceneManager.Register(Level, BuildLevel);
    }

    private static void BuildMainMenu()
    {
        Camera();
        GameObject mainPanel = new GameObject("Main Panel");
        GameObject creditsPanel = new GameObject("Credits Panel");
        // The credits panel starts hidden, and its label is added to the panel itself, so Screen
        // lists that text only while the panel is active.
        creditsPanel.SetActive(false);

        GameObject menu = new GameObject("Main Menu");
        MainMenu buttons = menu.AddComponent<MainMenu>();
        buttons.mainPanel = mainPanel;
        buttons.creditsPanel = creditsPanel;
        MainMenuEffects effects = menu.AddComponent<MainMenuEffects>();
        effects.title = Label(mainPanel, "Title");
        effects.credits = Label(creditsPanel, "Credits");
        effects.cloudSprites = Sprites("cloud", 3);
    }

    private static void BuildLevel()
    {
        Camera();
        AudioClip hitSound = Clip("hit", 0.3f);
        AudioClip enemyFire = Clip("enemy fire", 0.2f);
        // Radius 0 makes Body skip the collider, so explosions and debris never take part in
        // trigger checks.
        GameObject explosion = Prefab("Explosion", "Untagged", 0f);
        explosion.AddComponent<ExplosionEffect>().explosionSprites = Sprites("explosion", 4);
        GameObject debris = Prefab("Debris Effect", "Untagged", 0f);
        debris.AddComponent<DebrisEffect>().debrisSprites = Sprites("debris", 3);

        // Both bullet kinds deal 1 damage and the rocket deals 3. The tag decides which side the
        // shot counts for.
        GameObject playerBullet = Projectile("Player Bullet", "Player_Projectile", 1, hitSound, explosion);
        GameObject enemyBullet = Projectile("Enemy Bullet", "Enemy_Projectile", 1, hitSound, explosion);
        GameObject rocket = Projectile("Rocket", "Enemy_Projectile", 3, hitSound, explosion);

        // Enemy radii are 0.5, 0.7 and 1.2. Health is 1, 3 and 10, and fire periods are 1.5 s, 2 s
        // and 1 s.
        GameObject plane = Prefab("Enemy Plane", "Enemy", 0.5f);
        EnemyPlane planeScript = Enemy<EnemyPlane>(plane, 1, 1.5f, debris);
        planeScript.bulletPrefab = enemyBullet;
        planeScript.fireSound = enemyFire;
        GameObject bomber = Prefab("Enemy Bomber", "Enemy", 0.7f);
        Enemy<EnemyBomber>(bomber, 3, 2f, debris).rocketPrefab = rocket;
        GameObject zeppelin = Prefab("Enemy Zeppelin", "Enemy", 1.2f);
        EnemyZeppelin zeppelinScript = Enemy<EnemyZeppelin>(zeppelin, 10, 1f, debris);
        zeppelinScript.bulletPrefab = enemyBullet;
        zeppelinScript.fireSound = enemyFire;

        // Built with Body rather than Prefab, the player stays in Engine.objects as the single
        // live instance that the spawner is given.
        GameObject player = Body("Player", "Player", 0.5f);
        Player playerScript = player.AddComponent<Player>();
        playerScript.bulletPrefab = playerBullet;
        playerScript.fireSound = Clip("player fire", 0.1f);

        Spawning spawning = new GameObject("Spawner").AddComponent<Spawning>();
        spawning.planePrefab = plane;
        spawning.bomberPrefab = bomber;
        spawning.zeppelinPrefab = zeppelin;
        spawning.playerInLevel = player;
        spawning.cloudSprites = Sprites("cloud", 3);
        spawning.treeSprites = Sprites("tree", 3);

        GameObject hud = new GameObject("HUD");
        GameObject endPanel = new GameObject("End Panel");
        UIScript ui = hud.AddComponent<UIScript>();
        ui.healthText = Label(new GameObject("Health Text"), "");
        // There are two score labels: one on its own object, and one on the end panel. The panel
        // is hidden only after its label exists, so the second score stays off screen until the
        // panel is activated.
        ui.scoreText = new[] { Label(new GameObject("Score Text"), ""), Label(endPanel, "") };
        ui.spawnScript = spawning;
        ui.endPanel = endPanel;
        endPanel.SetActive(false);
    }

    private static void Camera()
    {
        // The MainCamera tag is what Camera.main looks up.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Camera view = camera.AddComponent<Camera>();
        // The view spans y from -7 to 7 and x from -7 × 9/16 = -3.9375 to 3.9375 around the
        // origin.
        view.orthographicSize = 7f;
        view.aspect = 9f / 16f;
    }

    private static Text Label(GameObject holder, string text)
    {
        Text label = holder.AddComponent<Text>();
        label.text = text;
        return label;
    }

    // An object with a sprite, a body and, where radius > 0, a trigger collider.
    private static GameObject Body(string name, string tag, float radius)
    {
        GameObject body = new GameObject(name) { tag = tag };
        // Each body gets one blank sprite named after it, such as "Player 0".
        body.AddComponent<SpriteRenderer>().sprite = Sprites(name, 1)[0];
        body.AddComponent<Rigidbody2D>();
        if (radius > 0f)
        {
            body.AddComponent<PolygonCollider2D>().radius = radius;
        }
        return body;
    }

    /// <summary>
    /// Removed from the scene, a template gets no Start, Update or trigger calls; only its
    /// Instantiate copies join the scene.
    /// </summary>
    private static GameObject Prefab(string name, string tag, float radius) => Engine.Prefab(Body(name, tag, radius));

    private static GameObject Projectile(string name, string tag, int damage, AudioClip hitSound, GameObject afterHit)
    {
        GameObject prefab = Prefab(name, tag, 0.15f);
        Projectile projectile = prefab.AddComponent<Projectile>();
        projectile.damageGiven = damage;
        projectile.targetHitSound = hitSound;
        projectile.afterHitObject = afterHit;
        return prefab;
    }

    /// <summary>
    /// Returns the concrete script so callers can set its own fields. Every enemy fires at speed 6
    /// and gets its own one-second explosion clip.
    /// </summary>
    private static T Enemy<T>(GameObject prefab, int health, float firePeriod, GameObject afterDeath) where T : Enemy, new()
    {
        T enemy = prefab.AddComponent<T>();
        enemy.health = health;
        enemy.FIRE_PERIOD = firePeriod;
        enemy.bulletSpeed = 6f;
        enemy.deathSound = Clip("explosion", 1f);
        enemy.afterDeathObject = afterDeath;
        return enemy;
    }

    /// <summary>
    /// Names run from "name 0" to "name count-1"; a count of 0 gives an empty array.
    /// </summary>
    private static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite { name = name + " " + i };
        }
        return sprites;
    }

    /// <summary>
    /// The length is in seconds, and it also sets how long PlayClipAtPoint's one-shot object lives.
    /// </summary>
    private static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}
