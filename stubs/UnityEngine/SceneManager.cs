// Stand-in for Unity's scene loading: records the scene asked for, which the host then loads.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string sceneToLoad;
    public static void LoadScene(string sceneName) => sceneToLoad = sceneName;
}
