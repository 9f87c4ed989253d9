/// <summary>
/// Names five gesture recognizer states, including one for a gesture that is recognized and still
/// being recognized.
/// </summary>
public enum TKGestureRecognizerState
{
	Possible,
	Began,
	Failed,
	RecognizedAndStillRecognizing,
	Recognized
}
