/*
 * Common shape of a game state: a fixed type number set at construction and used as its key in
 * GameStateMachine, plus enter, update and exit hooks.
 */
using System;
using ShineEngine;

public abstract class GameStateBase
{
    protected readonly int _type;

    public abstract void OnStateEnter(Action<bool> finishCallback, params object[] args);
	
    public abstract void OnStateUpdate();
	
    public abstract void OnStateExit(int nextType, Action<bool> finishCallback);

    public int GetStateType()
    {
        return _type;
    }

    public GameStateBase(int type)
    {
        _type = type;
    }
}
