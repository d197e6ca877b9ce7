/*
 * Loads the main menu and checks panel swapping, the level and quit commands, the first cloud and
 * the pulsing title size. It does this through Program.Command, Program.Run and public fields.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void CreditsAndReturnSwapThePanels()
    {
        Program.Load(Scenes.MainMenu);
        MainMenu menu = Program.Find<MainMenu>();

        Program.Command("CreditsButton");
        Assert.False(menu.mainPanel.activeSelf);
        Assert.True(menu.creditsPanel.activeSelf);

        Program.Command("ReturnButton");
        Assert.True(menu.mainPanel.activeSelf);
        Assert.False(menu.creditsPanel.activeSelf);
    }

    [Fact]
    public void LoadLevelStartsThePlayerAndQuitEndsTheLoop()
    {
        Program.Load(Scenes.MainMenu);
        // Lowering health first proves that LoadLevel resets it to 20 rather than keeping the old
        // value.
        Player.player_health = 3;

        Program.Command("LoadLevel");
        GameObject player = GameObject.FindWithTag("Player");
        Assert.Equal(0f, player.transform.position.x);
        Assert.Equal(-6f, player.transform.position.y);
        Assert.Equal(20, Player.player_health);
        Assert.Null(Program.Find<MainMenu>());

        Program.Load(Scenes.MainMenu);
        Program.Command("QuitButton");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CloudsDriftDownAndTheTitlePulses()
    {
        Program.Load(Scenes.MainMenu);
        // The first cloud appears between 1.9 s and 2.1 s.
        Program.Run(1.9f);
        Assert.Empty(Game.Named("Cloud"));
        Program.Run(0.2f);
        GameObject cloud = Assert.Single(Game.Named("Cloud"));
        Assert.Equal(-0.3f, Game.Velocity(cloud).y);
        Assert.True(cloud.transform.position.y < 7.5f);

        MainMenuEffects effects = Program.Find<MainMenuEffects>();
        // The size follows 1 + (int)(30 + 30 sin t), so it runs from 1 to 61; at t = 0 it is 31.
        int size = 1 + (int)(30 + 30 * Mathf.Sin(Time.time));
        Assert.Equal(size, effects.title.fontSize);
        Assert.Equal(size, effects.credits.fontSize);
    }
}
