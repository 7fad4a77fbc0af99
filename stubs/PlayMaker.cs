// Stand-in for PlayMaker, the asset-store state machine tool, which no registry serves. The
// combat state machine's graph is scene data, which is not written: this FSM keeps and logs the
// events it is sent.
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
		public List<string> events = new List<string>();
		public void Event(string fsmEventName)
		{
			events.Add(fsmEventName);
			Debug.Log("FSM event: " + fsmEventName);
		}
	}
}
