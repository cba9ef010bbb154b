// Stand-in for Photon's wire protocol: operation requests, operation responses and events as
// length-prefixed frames of typed values. The in-process server copies its messages through it too,
// so a table sent never reaches another client as the same instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ExitGames.Client.Photon
{
	public static class Protocol
	{
		/// <summary>Writes one message as a frame.</summary>
		public static void Write(Stream stream, object message)
		{
			byte[] body = Serialize(message);
			byte[] frame = new byte[4 + body.Length];
			BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
			body.CopyTo(frame, 4);
			stream.Write(frame, 0, frame.Length);
		}

		/// <summary>Reads one frame's message; null when the stream ended.</summary>
		public static object Read(Stream stream)
		{
			byte[] head = ReadFully(stream, 4);
			if (head == null)
				return null;
			byte[] body = ReadFully(stream, BitConverter.ToInt32(head, 0));
			if (body == null)
				return null;
			return ReadValue(new BinaryReader(new MemoryStream(body)));
		}

		/// <summary>What the other side of a connection gets of a message.</summary>
		public static object Copy(object message)
		{
			return ReadValue(new BinaryReader(new MemoryStream(Serialize(message))));
		}

		private static byte[] Serialize(object message)
		{
			MemoryStream body = new MemoryStream();
			WriteValue(new BinaryWriter(body), message);
			return body.ToArray();
		}

		private static byte[] ReadFully(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n == 0)
					return null;
				read += n;
			}
			return buffer;
		}

		private enum Tag : byte { Null, Bool, Byte, Int, Float, String, FloatArray, IntArray, StringArray, Hashtable, Event, Request, Response }

		private static void WriteValue(BinaryWriter w, object value)
		{
			switch (value)
			{
			case null: w.Write((byte)Tag.Null); break;
			case bool b: w.Write((byte)Tag.Bool); w.Write(b); break;
			case byte b: w.Write((byte)Tag.Byte); w.Write(b); break;
			case int i: w.Write((byte)Tag.Int); w.Write(i); break;
			case float f: w.Write((byte)Tag.Float); w.Write(f); break;
			case string s: w.Write((byte)Tag.String); w.Write(s); break;
			case float[] a:
				w.Write((byte)Tag.FloatArray); w.Write(a.Length);
				foreach (float f in a) w.Write(f);
				break;
			case int[] a:
				w.Write((byte)Tag.IntArray); w.Write(a.Length);
				foreach (int i in a) w.Write(i);
				break;
			case string[] a:
				w.Write((byte)Tag.StringArray); w.Write(a.Length);
				foreach (string s in a) WriteValue(w, s);
				break;
			case Hashtable table:
				w.Write((byte)Tag.Hashtable); w.Write(table.Count);
				foreach (DictionaryEntry entry in table)
				{
					WriteValue(w, entry.Key);
					WriteValue(w, entry.Value);
				}
				break;
			case EventData ev: w.Write((byte)Tag.Event); w.Write(ev.Code); WriteParameters(w, ev.Parameters); break;
			case OperationRequest op: w.Write((byte)Tag.Request); w.Write(op.OperationCode); WriteParameters(w, op.Parameters); break;
			case OperationResponse response:
				w.Write((byte)Tag.Response); w.Write(response.OperationCode); w.Write(response.ReturnCode);
				WriteParameters(w, response.Parameters);
				break;
			// Only the types above can be sent here, while Photon's protocol also carries others,
			// such as short, long, double, byte arrays and object arrays.
			default: throw new NotSupportedException("Photon cannot send a " + value.GetType().Name);
			}
		}

		private static void WriteParameters(BinaryWriter w, Dictionary<byte, object> parameters)
		{
			w.Write(parameters.Count);
			foreach (KeyValuePair<byte, object> parameter in parameters)
			{
				w.Write(parameter.Key);
				WriteValue(w, parameter.Value);
			}
		}

		private static object ReadValue(BinaryReader r)
		{
			switch ((Tag)r.ReadByte())
			{
			case Tag.Null: return null;
			case Tag.Bool: return r.ReadBoolean();
			case Tag.Byte: return r.ReadByte();
			case Tag.Int: return r.ReadInt32();
			case Tag.Float: return r.ReadSingle();
			case Tag.String: return r.ReadString();
			case Tag.FloatArray:
				float[] floats = new float[r.ReadInt32()];
				for (int i = 0; i < floats.Length; i++) floats[i] = r.ReadSingle();
				return floats;
			case Tag.IntArray:
				int[] ints = new int[r.ReadInt32()];
				for (int i = 0; i < ints.Length; i++) ints[i] = r.ReadInt32();
				return ints;
			case Tag.StringArray:
				string[] strings = new string[r.ReadInt32()];
				for (int i = 0; i < strings.Length; i++) strings[i] = (string)ReadValue(r);
				return strings;
			case Tag.Hashtable:
				Hashtable table = new Hashtable();
				for (int n = r.ReadInt32(); n > 0; n--)
				{
					object key = ReadValue(r);
					table[key] = ReadValue(r);
				}
				return table;
			case Tag.Event:
				EventData ev = new EventData();
				ev.Code = r.ReadByte();
				ReadParameters(r, ev.Parameters);
				return ev;
			case Tag.Request:
				OperationRequest op = new OperationRequest();
				op.OperationCode = r.ReadByte();
				ReadParameters(r, op.Parameters);
				return op;
			case Tag.Response:
				OperationResponse response = new OperationResponse();
				response.OperationCode = r.ReadByte();
				response.ReturnCode = r.ReadInt16();
				ReadParameters(r, response.Parameters);
				return response;
			default: throw new InvalidDataException("unknown type in a Photon message");
			}
		}

		private static void ReadParameters(BinaryReader r, Dictionary<byte, object> parameters)
		{
			for (int n = r.ReadInt32(); n > 0; n--)
			{
				byte key = r.ReadByte();
				parameters[key] = ReadValue(r);
			}
		}
	}
}
