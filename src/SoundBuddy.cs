/*
 * Persistent music player. The first instance becomes currentBuddy, survives scene loads and loads
 * player data, while later copies destroy themselves. On each scene load it stays only if the
 * scene name is in safeLevels; otherwise it unhooks and destroys itself. changeMusic picks a clip
 * by scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundBuddy : MonoBehaviour {

    public static SoundBuddy currentBuddy;
    public AudioClip menuSong, ShopSong;
    public string[] safeLevels;
    private AudioSource soundSource
    {
        get
        {
            return GetComponent<AudioSource>();
        }
    }

	// Use this for initialization
	void Start () {
		if(currentBuddy == null)
        {
            currentBuddy = this;
            SceneManager.sceneLoaded += shouldDestroy;
            DontDestroyOnLoad(this);
            PlayerDataController.getInstance().load();
        } else
        {
            Destroy(gameObject);
        }
	}

    private void shouldDestroy(Scene scene, LoadSceneMode mode)
    {
        foreach (string level in safeLevels)
        {
            if(level.Equals(scene.name))
            {
                return;
            }
        }
        // Unhooked before destruction so the destroyed object receives no further load events.
        SceneManager.sceneLoaded -= shouldDestroy;
        Destroy(gameObject);
    }

    public void changeMusic(string sceneName)
    {
        // Lower-cased, so Store and store both pick the shop song; unknown names keep the current
        // clip.
        sceneName = sceneName.ToLower();
        switch(sceneName)
        {
            case "store":
            case "instructions":
                soundSource.clip = ShopSong;
                soundSource.Play();
                break;
            case "title":
                soundSource.clip = menuSong;
                soundSource.Play();
                break;
            default:
                break;
        }
    }
}
