// Stand-in for the core of the Photon Unity client library (namespace ExitGames.Client.Photon):
// the raise-event options type, the event data a client receives, and the operations it sends and
// their answers.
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

	/// <summary>An operation a client sends to the server (see LoadBalancing.OperationCode).</summary>
	public class OperationRequest
	{
		public byte OperationCode;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}

	/// <summary>The server's answer to an operation; ReturnCode 0 means it succeeded.</summary>
	public class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}
}
