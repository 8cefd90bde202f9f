using UnityEngine;

/* The language central class that handles all varaibles and listening to do
with the language selection of the user*/
[System.Serializable]
public class languageCentral1 : MonoBehaviour {
    //holds the skin for the chosen langauge; adjust font size and spacing accordingly
    public GUISkin lanSkin;

    //at beginning of game
    public virtual void Start() {
    }

    //per frame
    public virtual void Update() {
    }

    //chooses which language skin to use as a local skin
    public virtual void selectLanguage () {
        // GUI.skin only has effect when set from within OnGUI, so this method must be called from
        // there.
        GUI.skin = lanSkin;
    }

    public virtual void languageButtonTex () {
    }

    /// <summary>
    /// Always returns null for any input.
    /// </summary>
    public virtual object getText ( object text ) {
        return null;
    }

    //Run only once
    public virtual void Main() {
    }
}
