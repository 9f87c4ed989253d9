/*
 * Keeps the current level index, bounded by the max level from GameSettings, and writes each
 * advance back to GameSettings. It also holds the shared GameFlowState that the menu and the state
 * machine read and write. GameSettings serves the values of the LevelSettings entry at
 * CurrentLevel. Load must run before GameManager.Initialize and before any per-level property is
 * read, because it fills the level list and sets CurrentLevel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : Singleton<GameManager> {
    GameStateMachineBehaviour FsmBehaviour;

    int _currentLevel;
    int _maxLevel;

    GameFlowState _state;
    public GameFlowState State {
        get {
            return this._state;
        }
        set {
            this._state = value;
        }
    }

    public void Initialize(){
        _currentLevel = GameSettings.Instance.CurrentLevel;
        _maxLevel = GameSettings.Instance.MaxLevel;
    }

    public bool HasNextlevel()
    {
        // Indices run from 0 to max-1: with a max of 3, level 1 gives true and level 2 gives
        // false.
        return _currentLevel < _maxLevel-1;
    }

    public void NextLevel ()
    {
        _currentLevel++;
        // Clamps to the last level: with a max of 3, advancing from 2 gives 3, which is reset to 2
        // and logged.
        if (_currentLevel >= _maxLevel) {
            _currentLevel = _maxLevel - 1;
             Debug.LogError ("Game is trying to play a level out of bounds: Replaying the last iteration");
        }
        GameSettings.Instance.CurrentLevel = _currentLevel;
    }
}

[System.Serializable]
public class LevelSettings
{
    public int mysettingsname = 1;
    public string sceneName = "Level1";
    public int timerSeconds = 8;
    public float playerActionHoldTime = 1f;
    public float beginningTextTime = 5f;
}

[System.Serializable]
public class GameSettings : Singleton<GameSettings>
{
    int _startingLevel;
    int _maxLevel;
    int _currentLevel;
    List<LevelSettings> _levels = new List<LevelSettings> ();

    public int StartingLevel
    {
        get{
            return _startingLevel;
        }
    }
    public int MaxLevel
    {
        get{
            return this._maxLevel;
        }
    }

    public int CurrentLevel
    {
        get{
            return _currentLevel;
        }
        set{
            _currentLevel = value;
        }
    }

    public int MySettingsName
    {
        // Each per-level getter indexes the list with CurrentLevel, and an index outside the list
        // throws ArgumentOutOfRangeException.
        get {
            return this._levels [_currentLevel].mysettingsname;
        }
    }

    public string SceneName
    {
        get{
            return this._levels [_currentLevel].sceneName;
        }
    }
    public int TimerSeconds
    {
        get{
            return this._levels [_currentLevel].timerSeconds;
        }
    }
    public float PlayerActionHoldTime
    {
        get{
            return this._levels [_currentLevel].playerActionHoldTime;
        }
    }
    public float BeginningTextTime
    {
        get{
            return this._levels [_currentLevel].beginningTextTime;
        }
    }

    public void Save()
    {

    }
    public void Load()
    {
        // Adds a single default entry, so only index 0 is valid for the per-level getters.
        _levels.Add (new LevelSettings ());

        _currentLevel = _startingLevel;

    }
}
