/*
 * Drives the level scene through simulated time and checks the spawn timeline, the explosion
 * animation, the HUD and the end panel's commands. Each test starts with Program.Load because the
 * engine state is global, then advances with Program.Run or with single Engine.Step frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Enemies appear above y = 7 and move down, so this height separates the newest arrivals from
    /// older copies with the same name.
    /// </summary>
    private static GameObject[] JustSpawned(string name) =>
        Game.Named(name).Where(o => o.transform.position.y > 7f).ToArray();

    [Fact]
    public void TheSpawnerSendsEnemiesAndScenery()
    {
        Program.Load(Scenes.Level);
        // Checkpoints are cumulative: 3.05 s, 4.05 s, 15.05 s, 20.05 s and 40.05 s after loading.
        Program.Run(3.05f);
        GameObject plane = Assert.Single(Game.Named("Enemy Plane(Clone)"));
        Assert.True(plane.transform.position.y > 7f && plane.transform.up.y < -0.99f);
        Assert.Equal(-5f, Game.Velocity(plane).y);
        Assert.Empty(Game.Named("Enemy Bomber(Clone)"));

        Program.Run(1f);
        // Sorted by x, the left bomber must fly right at 5 and the right one left. Both must be at
        // one height and face their direction of travel.
        GameObject[] bombers = Game.Named("Enemy Bomber(Clone)").OrderBy(b => b.transform.position.x).ToArray();
        Assert.Equal(2, bombers.Length);
        Assert.Equal(bombers[0].transform.position.y, bombers[1].transform.position.y);
        Assert.Equal(5f, Game.Velocity(bombers[0]).x);
        Assert.Equal(-5f, Game.Velocity(bombers[1]).x);
        Assert.True(bombers[0].transform.up.x > 0.99f && bombers[1].transform.up.x < -0.99f);

        Program.Run(11f);
        float[] wave = JustSpawned("Enemy Plane(Clone)").Select(p => p.transform.position.x).ToArray();
        // The expected x values are five planes spaced 1.575 apart and centred on 0. Each one must
        // match a spawned plane within 0.001.
        Assert.All(new[] { -3.15f, -1.575f, 0f, 1.575f, 3.15f }, x => Assert.Contains(wave, w => System.Math.Abs(w - x) < 1e-3));

        Program.Run(5f);
        GameObject zeppelin = Assert.Single(JustSpawned("Enemy Zeppelin(Clone)"));
        // The first zeppelin enters on the right, and the one found 20 s later enters on the left.
        Assert.True(zeppelin.transform.position.x > 2f);
        Assert.Equal(-0.5f, Game.Velocity(zeppelin).y);
        Program.Run(20f);
        Assert.True(Assert.Single(JustSpawned("Enemy Zeppelin(Clone)")).transform.position.x < -2f);

        Assert.All(Game.Named("Cloud"), c => Assert.Equal(-0.3f, Game.Velocity(c).y));
        Assert.All(Game.Named("Tree"), t => Assert.Equal(-0.2f, Game.Velocity(t).y));
        Assert.InRange(Game.Named("Tree").Length, 39, 40);
    }

    [Fact]
    public void AnExplosionShowsItsSpritesInTurnAndGoes()
    {
        Program.Load(Scenes.Level);
        GameObject explosion = Game.Spawn(Program.Find<Player>().bulletPrefab.GetComponent<Projectile>().afterHitObject, 0f, 0f);
        Sprite[] sprites = explosion.GetComponent<ExplosionEffect>().explosionSprites;
        var shown = new System.Collections.Generic.List<Sprite>();
        // The 100-frame cap makes an explosion that never removes itself fail the count check
        // instead of looping forever.
        while (Engine.objects.Contains(explosion) && shown.Count < 100)
        {
            Engine.Step(Program.Frame);
            shown.Add(explosion.GetComponent<SpriteRenderer>().sprite);
        }
        // Distinct keeps first appearances in order, so the sprites must show in array order with
        // none skipped, over 12 to 16 frames.
        Assert.Equal(sprites, shown.Distinct());
        Assert.InRange(shown.Count, 4 * 3, 4 * 3 + 4);
    }

    [Fact]
    public void TheHudFollowsThePlayerAndOpensTheEndPanelAtDeath()
    {
        Program.Load(Scenes.Level);
        UIScript ui = Program.Find<UIScript>();
        Player.player_score = 42;
        Player.player_health = 7;
        Engine.Step(Program.Frame);
        Assert.Equal("Player Health : 7", ui.healthText.text);
        // scoreText is a collection, and every entry must show the score.
        Assert.All(ui.scoreText, t => Assert.Equal("Score : 42", t.text));
        Assert.False(ui.endPanel.activeSelf);

        Player.player_health = 0;
        Engine.Step(Program.Frame);
        Assert.True(ui.endPanel.activeSelf);
    }

    [Fact]
    public void TheEndPanelRestartsTheLevelOrGoesBackToTheMenu()
    {
        Program.Load(Scenes.Level);
        Spawning spawning = Program.Find<Spawning>();
        GameObject player = GameObject.FindWithTag("Player");
        // Each tag the reset must clear gets one object. The player is moved, disabled, pushed and
        // spun away from its start.
        Game.Spawn(spawning.planePrefab, -3f, 3f);
        Game.Spawn(spawning.planePrefab.GetComponent<EnemyPlane>().bulletPrefab, 3f, 3f);
        Game.Spawn(Program.Find<Player>().bulletPrefab, 3f, -3f);
        player.transform.position = new Vector3(2f, 0f, 0f);
        player.GetComponent<Player>().enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5f, 0f);
        player.GetComponent<Rigidbody2D>().angularVelocity = 90f;
        Player.player_health = 0;
        Player.player_score = 30;
        Engine.Step(Program.Frame);
        Assert.True(Program.Find<UIScript>().endPanel.activeSelf);

        // ResetLevel must close the panel and clear those tags. It must also put the player at (0,
        // -6, 0) with angle 0 and enabled, and set health to 20 and score to 0.
        Program.Command("ResetLevel");
        Assert.False(Program.Find<UIScript>().endPanel.activeSelf);
        Assert.Empty(new[] { "Enemy", "Enemy_Projectile", "Player_Projectile" }.SelectMany(GameObject.FindGameObjectsWithTag));
        Assert.Equal(new Vector3(0f, -6f, 0f), player.transform.position);
        Assert.Equal(0f, player.transform.angle);
        Assert.True(player.GetComponent<Player>().enabled);
        Assert.Equal(20, Player.player_health);
        Assert.Equal(0, Player.player_score);

        Program.Command("LoadMainMenu");
        Assert.NotNull(Program.Find<MainMenu>());
        Assert.Null(GameObject.FindWithTag("Player"));
    }
}
