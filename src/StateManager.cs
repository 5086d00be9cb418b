using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The states of an owner, each a State component on the owner's object; one is current at a time.
/// </summary>
public class StateManager<TState, TOwner> where TOwner : Component
{
    readonly Dictionary<TState, State<TOwner>> states = new Dictionary<TState, State<TOwner>>();
    State<TOwner> current;

    /// <summary>
    /// Adds the state's component (type, a State of the owner) to the owner's object.
    /// </summary>
    public void AddState(TState state, Type type, TOwner owner)
    {
        State<TOwner> s = (State<TOwner>)owner.gameObject.AddComponent(type);
        s.Owner = owner;
        states[state] = s;
    }

    /// <summary>
    /// Leaves the current state and enters that one.
    /// </summary>
    public void Change(TState state)
    {
        if (current != null)
        {
            current.OnExit();
        }
        current = states[state];
        current.OnEnter();
    }
}
