using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls the methods named after the current state: State_EnterState and State_ExitState when it
/// changes, State_Update every frame. An EnterState that returns IEnumerator runs as a coroutine.
/// </summary>
public class StateMachineBehaviour2DEx : MonoBehaviour {
    Enum _currentState;

    public Enum currentState {
        get {
            return _currentState;
        }
        set {
            if (_currentState != null) {
                CallStateMethod ("ExitState");
            }
            _currentState = value;
            CallStateMethod ("EnterState");
        }
    }

    void Update() {
        if (_currentState != null) {
            CallStateMethod ("Update");
        }
    }

    void CallStateMethod(string suffix) {
        MethodInfo method = GetType ().GetMethod (_currentState + "_" + suffix,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null) {
            return;
        }
        IEnumerator routine = method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null) as IEnumerator;
        if (routine != null) {
            StartCoroutine (routine);
        }
    }
}
