/*
 * Leaves the main menu by setting the shared flow state to MakingChoice, on a start click or a
 * space key release.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public MainMenuController(){}

	public void HandleClickStartGame(){
		GameManager.Instance.State = GameFlowState.MakingChoice;
	}

	public void Update(){
		if (Input.GetKeyUp ("space")) {
			GameManager.Instance.State = GameFlowState.MakingChoice;
		}
	}
}
