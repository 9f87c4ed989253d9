using UnityEngine;

public class sPRITEcASTsHADOWS : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Shadows are turned on once at start; Update does nothing.
		renderer.receiveShadows = true;
		renderer.castShadows = true;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
