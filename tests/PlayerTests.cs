/*
 * Loads the level, finds the player by tag and checks movement, turning, viewport clamping, fire
 * rate and rocket damage. Held keys are passed to Program.Run for a span of time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    private static GameObject LoadPlayer()
    {
        Program.Load(Scenes.Level);
        return GameObject.FindWithTag("Player");
    }

    [Fact]
    public void KeysMoveAndTurnThePlayerInsideTheView()
    {
        Transform player = LoadPlayer().transform;
        Program.Run(0.2f, KeyCode.D, KeyCode.W);
        Assert.True(player.position.x > 1f && player.position.y > -5f);

        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // With Q and E held together the turn still goes positive, and E alone then reverses the
        // spin.
        Program.Run(0.3f, KeyCode.Q, KeyCode.E);
        Assert.True(player.angle > 0f && body.angularVelocity > 0f);
        Program.Run(0.6f, KeyCode.E);
        Assert.True(body.angularVelocity < 0f);

        Program.Run(3f, KeyCode.D, KeyCode.S);
        Program.Run(Program.Frame);
        // Three seconds of D and S leave the player at the bottom-right viewport corner (1, 0),
        // matched to four decimal places.
        Vector3 corner = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, 10f));
        Assert.Equal(corner.x, player.position.x, 4);
        Assert.Equal(corner.y, player.position.y, 4);
    }

    [Fact]
    public void SpaceFiresAlongTheFacingAtMostEveryTenthOfASecond()
    {
        GameObject player = LoadPlayer();
        player.transform.angle = 90f;
        // At angle 90 the facing is -x, so bullets move at -20 in x. Half a second at one shot per
        // 0.1 s allows 4 or 5 bullets.
        Program.Run(0.5f, KeyCode.Space);

        GameObject[] bullets = Game.Named("Player Bullet(Clone)");
        Assert.InRange(bullets.Length, 4, 5);
        Assert.All(bullets, b => Assert.Equal(-20f, Game.Velocity(b).x, 4));
        Assert.Contains(Game.Named("One shot audio"),
            o => o.GetComponent<AudioSource>().clip == player.GetComponent<Player>().fireSound);
    }

    [Fact]
    public void EnemyProjectilesHurtFlashAndFinallyKillThePlayer()
    {
        GameObject player = LoadPlayer();
        GameObject rocket = Program.Find<Spawning>().bomberPrefab.GetComponent<EnemyBomber>().rocketPrefab;
        GameObject hit = Game.Spawn(rocket, 0f, -6f);
        Engine.Step(Program.Frame);

        // One rocket hit leaves 17 health, tints the sprite red, removes the rocket and spawns one
        // explosion.
        Assert.Equal(17, Player.player_health);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        Assert.DoesNotContain(hit, Engine.objects);
        Assert.Single(Game.Named("Explosion(Clone)"));
        Assert.True(player.GetComponent<SpriteRenderer>().enabled);

        Game.Spawn(rocket, 0f, -6f);
        // Health 3 makes the next hit land exactly on 0. That must hide the sprite and disable the
        // collider and the controller.
        Player.player_health = 3;
        Engine.Step(Program.Frame);
        Assert.Equal(0, Player.player_health);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        Assert.False(player.GetComponent<PolygonCollider2D>().enabled);
        Assert.False(player.GetComponent<Player>().enabled);
    }
}
