// Stand-in for the core of the Photon Unity client library (namespace ExitGames.Client.Photon):
// the raise-event options type and the event data a client receives.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	/// <summary>Options of OpRaiseEvent. The stand-in always sends to the other players of the room.</summary>
	public class RaiseEventOptions
	{
		public static readonly RaiseEventOptions Default = new RaiseEventOptions();
	}

	/// <summary>An event as received: its code and its parameters (see LoadBalancing.ParameterCode).</summary>
	public class EventData
	{
		public byte Code;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		public object this[byte key]
		{
			get
			{
				object value;
				Parameters.TryGetValue(key, out value);
				return value;
			}
		}

		public override string ToString()
		{
			return "Event " + Code;
		}
	}
}
