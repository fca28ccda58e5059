/*
 * Music setting screen. Start builds a map from a (toggle name, on/off) pair to a sprite, then
 * gives every Toggle in the scene the value stored in SettingsData and the matching sprite.
 * settingChanged writes the new state to PlayerPrefs and SettingsData and sets the global volume.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour {

    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite fxOn;
    public Sprite fxOff;
    

    [System.Serializable]
    public class Pair
    {
        string toggleName;
        bool isOn;

        public Pair(string toggleName, bool isOn)
        {
            this.toggleName = toggleName;
            this.isOn = isOn;
        }

        public bool Equals(Pair other)
        {
            return other.toggleName.Equals(toggleName) && other.isOn.Equals(isOn);
        }

        public override bool Equals(object obj)
        {
            Pair other = obj as Pair;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes, with a null name counting as 0.
            return (toggleName == null ? 0 : toggleName.GetHashCode()) ^ isOn.GetHashCode();
        }
    }

    public Dictionary<Pair, Sprite> imageMap;

    private void Start()
    {
        imageMap = new Dictionary<Pair, Sprite>();
        imageMap.Add(new Pair("MusicToggle", false), musicOff);
        imageMap.Add(new Pair("MusicToggle", true), musicOn);

        updateSettingsState();
    }

    public void settingChanged(bool setting)
    {
        // The toggle's new state is kept as 1 (music on) or -1 (muted) and sets the volume.
        if(!setting)
        {
            PlayerPrefs.SetInt("MusicToggle", -1);
            AudioListener.volume = 0.0f;
        } else
        {
            PlayerPrefs.SetInt("MusicToggle", 1);
            AudioListener.volume = 1.0f;
        }
        // Saved as True or False text, which updateSettingsState later reads back with bool.Parse.
        SettingsData.getInstance().setParam("MusicToggle", (AudioListener.volume > 0).ToString());
    }

    private void updateSettingsState()
    {
        Toggle[] toggles = FindObjectsOfType<Toggle>();
        foreach (Toggle t in toggles)
        {
            // A missing entry defaults to true. A toggle with no map entry gets a null sprite,
            // because TryGetValue leaves swap at its default.
            string settingsValue = SettingsData.getInstance().getParamData(t.gameObject.name, true.ToString());
            t.isOn = bool.Parse(settingsValue);
            Sprite swap;
            imageMap.TryGetValue(new Pair(t.gameObject.name, t.isOn), out swap);
            t.graphic.GetComponent<Image>().sprite = swap;
        }
    }

    public void openPrivacyPolicy()
    {
        Application.OpenURL("http://www.vellerel.com/get-off-my-goat/privacy-policy");
    }

}
