// Stands in for the Unity engine's scene manager: it keeps the active build index; the host
// builds the scene's objects.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    static Scene active;

    public static Scene GetActiveScene()
    {
        return active;
    }

    public static void LoadScene(int sceneBuildIndex)
    {
        active = new Scene { buildIndex = sceneBuildIndex };
    }
}
