using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static GameObject Load(string scene)
    {
        PlayerLoop.objects.Clear();
        SceneManager.sceneToLoad = null;
        Application.hasQuit = false;
        var screen = new GameObject();
        if (scene == "Title Screen") screen.AddComponent<StartButton>();
        if (scene == "Lose") screen.AddComponent<DeathScreenLogic>();
        if (scene == "Win") screen.AddComponent<EndScreenLogic>();
        if (scene == "Level 1") screen.AddComponent<Bee_Logic>();
        return screen;
    }

    static void Frame(params KeyCode[] keys)
    {
        Input.keysDown.UnionWith(keys);
        PlayerLoop.Frame(1 / 60f);
    }

    [Fact]
    public void StartButtonPulsesUntilEnter()
    {
        var button = Load("Title Screen");
        var scales = Enumerable.Range(0, 120).Select(_ => { Frame(); return button.transform.localScale.x; }).ToList();
        Assert.InRange(scales.Min(), 0.899f, 0.91f);
        Assert.InRange(scales.Max(), 0.99f, 1.001f);
        Assert.Null(SceneManager.sceneToLoad);
    }

    [Theory]
    [InlineData("Title Screen", "Level 1")]
    [InlineData("Lose", "Level 1")]
    [InlineData("Win", "Title Screen")]
    public void EnterLoadsNextScene(string scene, string next)
    {
        Load(scene);
        Frame(KeyCode.Return);
        Assert.Equal(next, SceneManager.sceneToLoad);
    }

    [Theory]
    [InlineData("Level 1")]
    [InlineData("Lose")]
    [InlineData("Win")]
    public void EscapeQuits(string scene)
    {
        Load(scene);
        Frame();
        Assert.False(Application.hasQuit);
        Frame(KeyCode.Escape);
        Assert.True(Application.hasQuit);
    }
}
