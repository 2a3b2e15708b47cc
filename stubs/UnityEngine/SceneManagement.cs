// Stands in for the Unity engine's scene manager: the host builds the active scene's objects.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    static Scene active;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };
}
