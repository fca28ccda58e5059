using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the game's scenes by name or build index.
/// </summary>
public class SceneController
{
    private static SceneController sceneController;

    public static SceneController getSceneController()
    {
        if (sceneController == null)
        {
            sceneController = new SceneController();
        }
        return sceneController;
    }

    public void targetScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public void targetScene(int scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// the scene after the active one in build order
    /// </summary>
    public void nextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    /// <summary>
    /// opens a scene on top of the current one
    /// </summary>
    /// <param name="scene"></param>
    public void loadAdditiveScene(string scene)
    {
        SceneManager.LoadScene(scene, LoadSceneMode.Additive);
    }

    public string getCurrentScene()
    {
        return SceneManager.GetActiveScene().name;
    }
}
