using UnityEngine;

/// <summary>
/// While listening, the player acts by holding space for PlayerActionHoldTime without letting go.
/// </summary>
public class PlayerActionController : Singleton<PlayerActionController> {
    float _holdTime;
    float _heldSeconds;
    bool _listening;
    bool _hasActed;

    public bool HasActed { get { return _hasActed; } }

    /// <summary>
    /// Call this after GameSettings.Load, because it reads the current level's hold time.
    /// </summary>
    public void Initialize(){
        _holdTime = GameSettings.Instance.PlayerActionHoldTime;
        _listening = false;
    }

    public void StartListening(){
        _listening = true;
        _hasActed = false;
        _heldSeconds = 0f;
    }

    public void StopListening(){
        _listening = false;
    }

    void Update(){
        if (!_listening) {
            return;
        }
        if (Input.GetKey ("space")) {
            _heldSeconds += Time.deltaTime;
            if (_heldSeconds >= _holdTime) {
                _hasActed = true;
                _listening = false;
            }
        } else {
            _heldSeconds = 0f;
        }
    }
}
