using UnityEngine;

/// <summary>
/// Shows the end-of-game panel; while it shows, releasing space asks for a restart.
/// </summary>
public class EndOfGameUiManager : Singleton<EndOfGameUiManager> {
    public GameObject endOfGamePanel;

    public void ShowEOG(){
        endOfGamePanel.SetActive (true);
    }

    public void HideEOG(){
        endOfGamePanel.SetActive (false);
    }

    void Update(){
        if (endOfGamePanel.activeSelf && Input.GetKeyUp ("space")) {
            GameManager.Instance.State = GameFlowState.Restart;
        }
    }
}
