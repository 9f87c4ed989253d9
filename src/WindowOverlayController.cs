/*
 * Blinks this object's renderer on and off. Awake hides it when Random.value exceeds 0.5, then
 * Update flips visibility each time a random interval between MinSecondsToSwitch and
 * MaxSecondsToSwitch runs out.
 */
using UnityEngine;

public class WindowOverlayController : MonoBehaviour {
	
	public float MinSecondsToSwitch = 1.0f;
	public float MaxSecondsToSwitch = 5.0f;
	
	float _currentSecondsToSwitch;
	float _timeElapsed;
	
	
	bool isEnabled;
	
	// Use this for initialization
	void Awake () {
		
		if (Random.value > 0.5f)
		{
			renderer.enabled = false;
		}
		
		isEnabled = renderer.enabled;
	}
	
	void Start () 
	{
		_currentSecondsToSwitch = Random.Range(MinSecondsToSwitch, MaxSecondsToSwitch);
	}
	
	// Update is called once per frame
	void Update () 
	{
		_timeElapsed += Time.deltaTime;
		if (_timeElapsed > _currentSecondsToSwitch)
		{
			isEnabled = !isEnabled;
			renderer.enabled = isEnabled;
			
			// Resetting to 0 drops any time past the interval, so each new interval is counted
			// from this frame.
			_timeElapsed = 0;
			
			_currentSecondsToSwitch = Random.Range(MinSecondsToSwitch, MaxSecondsToSwitch);
		}
	}
}
