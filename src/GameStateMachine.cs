/*
 * Owns every game state keyed by type and switches between them, keeping the previous state and
 * its args so it can return to it. A change runs the current state's OnStateExit, and on its
 * callback records current as previous and calls the new state's OnStateEnter. IsChangingState is
 * true from the start of a change until the finish callback is invoked. The current state also
 * gets OnStateUpdate each tick through TimeDriver.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 游戏状态机
/// </summary>
public class GameStateMachine : Singleton<GameStateMachine>
{
    private GameStateBase _currentState;
    private object[] _currentArgs;

    private GameStateBase _preState;
    private object[] _preArgs;
    
    public bool IsChangingState;

    public int CurrentState
    {
        get
        {
            // 0 means no state is active; no registered state uses 0.
            return _currentState?.GetStateType() ?? 0;
        }
    }
    
    public int PreState
    {
        get
        {
            return _preState?.GetStateType() ?? 0;
        }
    }
    
    private readonly IntObjectMap<GameStateBase> _stateMap = new IntObjectMap<GameStateBase>();
    
    private int _updateIndex;

    /// <summary>
    /// State types (the keys of _stateMap)
    /// </summary>
    public static class State
    {
        public const int Main = 1;
        public const int DlcConfig = 3;
    }

    public GameStateMachine()
    {
        // Each state is built with the same number it is stored under, so GetStateType matches its
        // key.
        _stateMap.put(1, new GameLobbyState(1));
        _stateMap.put(2, new GameCardState(2));
        _stateMap.put(7, new GameDinnerPartyState(7));
        _stateMap.put(5, new GameLteFbState(5));
        _stateMap.put(6, new GameLteState(6));
        _stateMap.put(9, new GameSubMapState(9));
        _stateMap.put(10, new GameMiniGameState(10));
        _stateMap.put(11, new GameCampaignState(11));
        _stateMap.put(3, new GameDlcState(3));
        _stateMap.put(12, new GameNewTownState(12));
        IsChangingState = false;
        _updateIndex = TimeDriver.instance.setUpdate(Update);
    }

    ~GameStateMachine()
    {
        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearUpdate(_updateIndex);
            _updateIndex = 0;
        }
    }

    private void Update()
    {
        try
        {
            // Exceptions from a state's update are logged here and do not escape into the
            // TimeDriver tick.
            _currentState?.OnStateUpdate();
        }
        catch (Exception exception)
        {
            Ctrl.localLogError(exception);
        }
    }

    public void SetActivePreState(Action<bool> finishCallback)
    {
        if (_preState == null)
        {
            finishCallback?.Invoke(false);
            return;
        }
        
        // Reenters the previous state with its saved args; afterwards the state just left becomes
        // the previous one, so two calls switch back and forth.
        ChangeState(_preState.GetStateType(), finishCallback, _preArgs);
    }

    public void ChangeState(int type, Action<bool> finishCallback = null, params object[] args)
    {
        Ctrl.localLog($"ChangeState: {type}");
        
        // Requesting the active type or an unregistered one fails with false without touching
        // IsChangingState.
        if (_currentState != null &&_currentState.GetStateType() == type)
        {
            finishCallback?.Invoke(false);
            return;
        }

        var nextState = _stateMap.get(type);
        if (nextState == null)
        {
            finishCallback?.Invoke(false);
            return;
        }

        IsChangingState = true;
        // This also works when the caller passed null, so the flag is reset whichever result the
        // enter reports.
        finishCallback += flag =>
        {
            IsChangingState = false;
        };
        
        if (_currentState != null)
        {
            _currentState.OnStateExit(nextState.GetStateType(), isExitSuccess =>
            {
                DoPreStateExitAfter(_currentState, nextState, finishCallback, args);
            });
        }
        else
        {
            DoPreStateExitAfter(_currentState, nextState, finishCallback, args);
        }
    }

    private void DoPreStateExitAfter(GameStateBase currentState, GameStateBase nextState, Action<bool> finishCallback, params object[] args)
    {
        // Set before the enter call, so inside OnStateEnter CurrentState already returns the new
        // type and PreState the old one, e.g. lobby to DLC gives 3 and 1.
        _preState = currentState;
        _preArgs = _currentArgs;
            
        _currentState = nextState;
        _currentArgs = args;
        _currentState.OnStateEnter(finishCallback, args);
    }

    public int GetCurrentStateType()
    {
        return _currentState?.GetStateType() ?? 0;
    }

    public GameStateBase GetCurrentState()
    {
        return _currentState;
    }

    public GameStateBase GetStateByType(int type)
    {
        if (!_stateMap.contains(type))
        {
            return null;
        }

        return _stateMap[type];
    }

    public void ClearState()
    {
        // Drops both states without calling any exit hook.
        _currentState = null;
        _currentArgs = null;
        _preState = null;
        _preArgs = null;
        IsChangingState = false;
    }
}
