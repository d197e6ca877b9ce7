/*
 * Each test loads the level through Program.Load, places prefab copies with Game.Spawn, then steps
 * single frames or runs timed stretches. The checks cover where enemy shots fly, damage and colour
 * on a hit, score, death sound, debris and off-screen removal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Loading clears the scene and builds it in one frame, so every test starts from fresh
    /// objects. It returns the spawner for its prefab fields.
    /// </summary>
    private static Spawning LoadLevel()
    {
        Program.Load(Scenes.Level);
        return Program.Find<Spawning>();
    }

    [Fact]
    public void PlanesFireDownTheirFacingAndTheOthersAimAtThePlayer()
    {
        Spawning spawning = LoadLevel();
        GameObject plane = Game.Spawn(spawning.planePrefab, -2f, 5f);
        // Rotated 180°, transform.up is (-sin 180°, cos 180°), about (0, -1). At speed 6 the
        // plane's bullet moves at about (0, -6), and the 1e-4 margin absorbs the rounding of sin.
        plane.transform.Rotate(0f, 0f, 180f);
        Game.Spawn(spawning.bomberPrefab, 3f, -2f);
        Game.Spawn(spawning.zeppelinPrefab, -3f, 2f);
        // 2.1 s is Math.Round(2.1 × 60) = 126 frames, more than the bomber's 2 s fire period.
        Program.Run(2.1f);

        GameObject[] bullets = Game.Named("Enemy Bullet(Clone)");
        Assert.Contains(bullets, b => System.Math.Abs(Game.Velocity(b).x) < 1e-4 && Game.Velocity(b).y < -5.99f);
        // The zeppelin's bullet flies from (-3, 2) towards the player at (0, -6).
        Assert.Contains(bullets, b => System.Math.Abs(Game.Velocity(b).x / Game.Velocity(b).y + 3f / 8f) < 1e-4);
        // From (3, -2) to the player at (0, -6), the offset is (-3, -4) with length 5. Scaled to
        // speed 6 it gives (-3.6, -4.8), and the rotation is atan2(-4, -3) in degrees minus 90.
        Rigidbody2D rocket = Assert.Single(Game.Named("Rocket(Clone)")).GetComponent<Rigidbody2D>();
        Assert.Equal(-3f / 5f * 6f, rocket.velocity.x, 4);
        Assert.Equal(-4f / 5f * 6f, rocket.velocity.y, 4);
        Assert.Equal(Mathf.Atan2(-4f, -3f) * Mathf.Rad2Deg - 90f, rocket.rotation, 4);
    }

    [Fact]
    public void BombersWithNoPlayerHoldFire()
    {
        Spawning spawning = LoadLevel();
        // Inactive objects are left out of FindWithTag and FindGameObjectsWithTag.
        GameObject.FindWithTag("Player").SetActive(false);
        Game.Spawn(spawning.bomberPrefab, 3f, 0f);
        Program.Run(2.1f);
        Assert.Empty(Game.Named("Rocket(Clone)"));
    }

    [Fact]
    public void PlayerBulletsHurtEnemiesThatDieForTheirScoreIntoDebris()
    {
        Spawning spawning = LoadLevel();
        GameObject bullet = Program.Find<Player>().bulletPrefab;
        GameObject bomber = Game.Spawn(spawning.bomberPrefab, 0f, 0f);
        // The debris later inherits this x speed of 2.
        bomber.GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 0f);
        Game.Spawn(bullet, 0f, 0f);
        Engine.Step(Program.Frame);
        Assert.Equal(2, bomber.GetComponent<Enemy>().health);
        Assert.Equal(Color.red, bomber.GetComponent<SpriteRenderer>().color);
        Assert.Empty(Game.Named("Player Bullet(Clone)"));

        // Two bullets in one step: the second trigger comes before Destroy takes effect.
        bomber.GetComponent<Enemy>().health = 1;
        // After one frame the bomber sits at x = 2/60. Spawning there makes the bullets overlap it
        // again.
        Game.Spawn(bullet, bomber.transform.position.x, 0f);
        Game.Spawn(bullet, bomber.transform.position.x, 0f);
        Engine.Step(Program.Frame);
        Assert.DoesNotContain(bomber, Engine.objects);
        Assert.Equal(50, Player.player_score);
        Assert.True(Assert.Single(Game.Named("Enemy Bomber(Clone) Death Sound")).GetComponent<AudioSource>().isPlaying);
        GameObject wreck = Assert.Single(Game.Named("Debris Effect(Clone)"));
        Assert.Equal(2f, Game.Velocity(wreck).x);

        // A frame later the wreck is gone, leaving its three pieces, each moving at between 2 and
        // 3 in x.
        Engine.Step(Program.Frame);
        Assert.DoesNotContain(wreck, Engine.objects);
        GameObject[] pieces = Game.Named("Debris");
        Assert.Equal(3, pieces.Length);
        Assert.All(pieces, p => Assert.InRange(Game.Velocity(p).x, 2f, 3f));
        // 87 frames leave the pieces in place, and 6 more remove them.
        Program.Run(1.45f);
        Assert.Equal(3, Game.Named("Debris").Length);
        Program.Run(0.1f);
        Assert.Empty(Game.Named("Debris"));

        foreach ((GameObject prefab, int score) in new[] { (spawning.planePrefab, 10), (spawning.zeppelinPrefab, 100) })
        {
            Player.player_score = 0;
            Game.Spawn(prefab, 0f, 3f).GetComponent<Enemy>().health = 1;
            Game.Spawn(bullet, 0f, 3f);
            Engine.Step(Program.Frame);
            Assert.Equal(score, Player.player_score);
        }
    }

    [Fact]
    public void EnemiesOffScreenGoWithNoScore()
    {
        Spawning spawning = LoadLevel();
        // y = 10.5 is above the camera's top edge at y = 7, so a single step removes the plane
        // with no score or death sound.
        GameObject plane = Game.Spawn(spawning.planePrefab, 0f, 10.5f);
        Engine.Step(Program.Frame);
        Assert.DoesNotContain(plane, Engine.objects);
        Assert.Equal(0, Player.player_score);
        Assert.Empty(Game.Named("Enemy Plane(Clone) Death Sound"));
    }
}
