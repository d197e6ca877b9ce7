using Xunit;

public class MenuTests
{
    [Fact]
    public void CreditsAndReturnSwapThePanels()
    {
        Game.Load(Scenes.MainMenu);
        MainMenu menu = Program.Find<MainMenu>();

        Program.Command("CreditsButton");
        Assert.False(menu.mainPanel.activeSelf);
        Assert.True(menu.creditsPanel.activeSelf);

        Program.Command("ReturnButton");
        Assert.True(menu.mainPanel.activeSelf);
        Assert.False(menu.creditsPanel.activeSelf);
    }
}
