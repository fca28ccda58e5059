/*
 * Scene buttons route through the SceneController singleton. The string overload of targScene also
 * tells the persistent SoundBuddy to switch tracks. The Back button quits everywhere except the
 * test scene.
 */
using UnityEngine;
using System.Diagnostics;

public class ButtonBuddy : MonoBehaviour {

    private void Update()
    {
        if (Input.GetButtonDown("Back"))
        {
            if (!SceneController.getSceneController().getCurrentScene().Equals("TestScene"))
            { quit(); }
        }
    }

    public void targScene(string scene)
    {
        SceneController.getSceneController().targetScene(scene);
        if(SoundBuddy.currentBuddy != null)
        {
            SoundBuddy.currentBuddy.changeMusic(scene);
        }
    }

    /// <summary>
    /// Unlike the string overload, this leaves the music unchanged.
    /// </summary>
    public void targScene(int scene)
    {
        SceneController.getSceneController().targetScene(scene);
    }

    public void nextScene()
    {
        SceneController.getSceneController().nextScene();
    }

    public void quit()
    {
        // Outside the editor the process is killed outright; in the editor nothing happens.
        if (!Application.isEditor)
        {
            Process.GetCurrentProcess().Kill();
        }
    }

    public void createLeaderboardUI()
    {
        PlayGamesScript.showLeaderboardUI();
    }

    public void redoRate()
    {
        PlayerDataController.getInstance().setDidRate(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.vellerel.gomg");
    }
}
