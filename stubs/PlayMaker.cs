// Stand-in for PlayMaker, the asset-store state machine tool, which no registry serves. The
// combat state machine's graph is scene data: this FSM logs the events it is sent, and does what
// the scene gives it to do for an event.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	public HutongGames.PlayMaker.Fsm Fsm = new HutongGames.PlayMaker.Fsm();
}

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();
		public void Event(string fsmEventName)
		{
			Debug.Log("FSM event: " + fsmEventName);
			System.Action action;
			if (actions.TryGetValue(fsmEventName, out action)) action();
		}
	}
}
