/*
 * Checks the menu buttons. Scene 0 sets the screen, Exit asks to quit and Play loads scene 3. In
 * scene 3 Jogar loads the level, Final loads scene 2, and Menu there returns to scene 0.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MainMenuSetsTheScreenPlaysAndExits()
    {
        Screen.SetResolution(0, 0, false);
        Game.Start();
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Run("click Exit");
        Assert.True(Application.quitRequested);
        Run("click Play");
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void JogarEntersTheLevelFinalEndsItAndFimGoesBackToTheMenu()
    {
        Game.Start(3);
        Run("click Jogar");
        Assert.Equal(1, Engine.scene);
        Run("touch Player Final");
        Assert.Equal(2, Engine.scene);
        Run("click Menu");
        Assert.Equal(0, Engine.scene);
    }
}
