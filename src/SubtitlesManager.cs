/*
 * Holds the one subtitle Text; Initialize blanks it and ShowSubtitle replaces its whole text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubtitlesManager : Singleton<SubtitlesManager> {
    public Text subtitlesText;

    public void Initialize(){
        subtitlesText.text = string.Empty;
    }

    public void ShowSubtitle(string message){
        subtitlesText.text = message;
    }
}
