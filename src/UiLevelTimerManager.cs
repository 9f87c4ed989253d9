/*
 * Counts down GameSettings.TimerSeconds and shows the seconds left as text and as a radial fill.
 * Initialize must run first: it loads the duration, hides the timer UI and records the uiRoot
 * position and scale that StartTimer restores. HasTimedOut is true whenever no countdown is
 * running, including before StartTimer and after StopTimer.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UiLevelTimerManager : Singleton<UiLevelTimerManager>
{
    [SerializeField]
    Image CircleImage;
    public RectTransform uiRoot;
    public Text timerText;

	private float _timerSeconds = 10f;
	private float _timeRemaining;
	private bool _counting;

	private Vector3 _originalPosition;
	private Vector3 _originalScale;
	private float _originalAlpha;

	public UiLevelTimerManager(){}

    public void Initialize()
    {
		_counting = false;
        _timerSeconds = GameSettings.Instance.TimerSeconds;
		// uiRoot is only touched when timerText is set, so the text reference guards both.
		if (timerText != null) {
			timerText.text = _timerSeconds.ToString ("0.00");
			uiRoot.gameObject.SetActive (false);
			timerText.enabled = false;
			_originalPosition = uiRoot.position;
			_originalScale = uiRoot.localScale;
		}

        if (CircleImage != null)
        {
            CircleImage.type = Image.Type.Filled;
            CircleImage.fillMethod = Image.FillMethod.Radial360;
            CircleImage.fillOrigin = 0;
        }
    }

	public void StartTimer(){
		_counting = true;
		_timeRemaining = _timerSeconds;
		if (timerText != null) {
			uiRoot.gameObject.SetActive (true);
			timerText.enabled = true;
			uiRoot.position = _originalPosition;
			uiRoot.localScale = _originalScale;
		}
	}

	public void StopTimer(){
		_counting = false;
		if (timerText != null) {
			uiRoot.gameObject.SetActive (false);
			timerText.enabled = false;
			iTween.Stop (timerText.gameObject);
		}
	}

	void Update(){
       
		if (_counting) {
            if (CircleImage != null) {
                // With 8 seconds total and 2 left, the fill is 0.25; the 0.001 floor keeps a
                // sliver visible until counting stops.
                CircleImage.fillAmount = Mathf.Max(_timeRemaining / _timerSeconds, 0.001f);
            }

			// The last decrement may go below zero; the next frame then sets 0, stops counting and
			// hides the UI.
			if (_timeRemaining > 0f) {
				_timeRemaining -= Time.deltaTime;
				if (timerText != null) {
					timerText.text = _timeRemaining.ToString ("0");
				}
			} else {
				_timeRemaining = 0f;
				_counting = false;
				if (timerText != null) {
					timerText.text = "0";
					uiRoot.gameObject.SetActive (false);
					timerText.enabled = false;
				}
			}
		}
	}

	public bool HasTimedOut(){
		return !_counting;
	}

}
