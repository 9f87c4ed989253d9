/*
 * Drives a full-screen fade overlay. Each frame Update reads FadeState. Clear hides the overlay
 * image, Black shows it, and the two transition states move its alpha, plus the text's where it
 * applies, toward black or clear. Once the alpha is close enough to the target, the state switches
 * to the settled one. Other code starts a fade by setting FadeState to a transition value, or
 * jumps at once with ForceBlack or ForceClear. SetBeginningText and SetNormalText choose which
 * serialized message the overlay text shows.
 */
using UnityEngine;
using UnityEngine.UI;
public enum ScreenFadeState {Clear,TransitionToClear, TransitionToBlack, Black}
public class ScreenFadeInOut : Singleton<ScreenFadeInOut>
{
	public Image screenTexture;
	public Text screenText;
	public float fadeSpeed = 1.5f;
	public ScreenFadeState FadeState;

	public bool ShowText;
	
	
	[SerializeField] string BeginningText;
	[SerializeField] string NormalText;
	void Update()
	{
		switch (FadeState)
		{
		case ScreenFadeState.Clear :
			screenTexture.gameObject.SetActive(false);
			break;
		case ScreenFadeState.TransitionToBlack :
			FadeToBlack();
			break;
		case ScreenFadeState.TransitionToClear :
			FadeToClear();
			break;
		case ScreenFadeState.Black :
			screenTexture.gameObject.SetActive(true);
			break;
		}
	}
	public void ForceClear()
	{
		Color screenColor = screenTexture.color;
		screenColor.a = 0;
		screenTexture.color = screenColor;
		screenColor = screenText.color;
		screenColor.a = 0;
		screenText.color = screenColor;
		FadeState = ScreenFadeState.Clear;
	}
	
	private void FadeToClear()
	{
		Color screenColor = screenTexture.color;
		// Each frame the alpha moves a fraction fadeSpeed * deltaTime of the remaining gap. At 1.5
		// and 60 fps that is 2.5% of the gap per frame, so the alpha nears 0 without reaching it,
		// and the threshold check below ends the fade. Lerp clamps the fraction at 1, so a very
		// long frame snaps the alpha to the target.
		screenColor.a = Mathf.Lerp(screenColor.a, 0, fadeSpeed * Time.deltaTime);
		screenTexture.color = screenColor;
		screenColor = screenText.color;
		screenColor.a = Mathf.Lerp(screenColor.a, 0, fadeSpeed * Time.deltaTime);
		screenText.color = screenColor;
		// Only the image alpha decides when the fade ends; the image is deactivated by the Clear
		// case on the next Update.
		if(screenTexture.color.a < 0.005f)
		{
			FadeState = ScreenFadeState.Clear;
		}
	}
	public void ForceBlack()
	{
		screenTexture.gameObject.SetActive(true);
		Color screenColor = screenTexture.color;
		screenColor.a = 1;
		screenTexture.color = screenColor;
		// Text alpha is raised only when ShowText is set, while ForceClear and FadeToClear lower
		// it either way.
		if(ShowText)
		{
			screenColor = screenText.color;
			screenColor.a = 1;
			screenText.color = screenColor;
		}
		FadeState = ScreenFadeState.Black;
	}
	private void FadeToBlack()
	{
		screenTexture.gameObject.SetActive(true);
		Color screenColor = screenTexture.color;
		screenColor.a = Mathf.Lerp(screenColor.a, 1, fadeSpeed * Time.deltaTime);
		screenTexture.color = screenColor;
		if(ShowText)
		{
			screenColor = screenText.color;
			screenColor.a = Mathf.Lerp(screenColor.a, 1, fadeSpeed * Time.deltaTime);
			screenText.color = screenColor;
		}
		// Mirrors the clear threshold: at 0.995 the fade counts as done and the state becomes
		// Black.
		if(screenTexture.color.a > 0.995f)
		{
			FadeState = ScreenFadeState.Black;
		}
	}

	public void SetBeginningText()
	{
		screenText.text = BeginningText;
	}

	public void SetNormalText()
	{
		screenText.text = NormalText;
	}
}
