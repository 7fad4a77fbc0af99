using System.Collections.Generic;
using UnityEngine;
using System;

//This describes a shortest path search problem. It is used to 
// determine the threat of a given combatant's move onto opportunity attacks in the combat sequence.

#region shortest path?
public interface IShortestPath<State, Action>
{
    /// <summary>
    /// For a shortest result the estimate should never exceed the real remaining cost.
    /// </summary>
    float Heuristic(State fromLocation, State toLocation); //How to rate a given State given a final State

    List<Action> Expand(State position); //Given an initial State, what Actions could take place?

    /// <summary>
    /// Cost of taking this action from this state.
    /// </summary>
    float ActualCost(State fromLocation, Action action);

    /// <summary>
    /// Returns the state reached by taking the action.
    /// </summary>
    State ApplyAction(State location, Action action);
}
#endregion
