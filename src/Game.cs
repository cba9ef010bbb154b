/*
 * Routes room events from the Photon client to the game's objects. OnEvent handles a Leave before
 * the base call, because the base then drops that player from CurrentRoom. After the base has
 * updated the room and lobby list, a GameList event refreshes the rooms window. Game events (codes
 * below 200) from a known sender go to that sender's PlayerRemote, whose aircraft is created first
 * if it is missing. The usePhoton given to the constructor receives the leave, list and new-player
 * calls.
 */
using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;

/// <summary>
/// The game's Photon client. Events of the room go to the PlayerRemote of their sender, each with
/// its own copy of the table, because the receivers add keys to it.
/// </summary>
public class Game : LoadBalancingClient {

	public const byte EvHit = 102;

	public usePhoton up;

	public Game(usePhoton _up) {
		up = _up;
	}

	public bool OpRaiseEvent(byte eventCode, Hashtable evData, bool sendReliable, byte channelId) {
		// The base call always uses RaiseEventOptions.Default, so channelId does not reach it.
		return OpRaiseEvent(eventCode, evData, sendReliable, RaiseEventOptions.Default);
	}

	public override void OnEvent(EventData photonEvent) {
		// After base.OnEvent, GetPlayer would return null, and the leaving player's aircraft could
		// not be found to remove.
		if (photonEvent.Code == EventCode.Leave && CurrentRoom != null) {
			Player leaving = CurrentRoom.GetPlayer((int)photonEvent[ParameterCode.ActorNr]);
			if (leaving != null) {
				up.PlayerLeft(leaving);
			}
		}
		base.OnEvent(photonEvent);
		if (photonEvent.Code == EventCode.GameList) {
			up.UpdateGameList();
		}
		if (photonEvent.Code < 200 && State == ClientState.Joined && CurrentRoom != null) {
			Player sender = CurrentRoom.GetPlayer((int)photonEvent[ParameterCode.ActorNr]);
			if (sender != null) {
				// An event can come before UpdatePositions has built this aircraft; building it
				// here keeps the cast below from getting null.
				if (sender.playerTransform == null) {
					up.AddRemotePlayer(sender);
				}
				OnPlayerEvent(photonEvent.Code, (PlayerRemote)sender.playerRemote, new Hashtable((Hashtable)photonEvent[ParameterCode.Data]));
			}
		}
	}

	private void OnPlayerEvent(byte code, PlayerRemote remote, Hashtable evData) {
		switch (code) {
		case 101: remote.SetPosition(evData); break;
		case EvHit:
			// Every other player receives the hit, but only the actor named in "actornr" takes the
			// damage.
			if ((int)evData["actornr"] == LocalPlayer.ID) {
				up.Player.GetComponent<PlayerLocal>().DownShieldHitSoldier(remote.Name, (float)evData["hitvalue"]);
			}
			break;
		case 103: remote.SetFire(evData); break;
		case 111: remote.SetTargetAI(evData); break;
		case 112: remote.SetTargetCPU(evData); break;
		case 113: remote.SetScorePlus(evData); break;
		case 114: remote.SetDeadActor(evData); break;
		case 115: remote.SetAIHitDS(evData); break;
		case 116: remote.SetDeadAi(evData); break;
		case 117: remote.SetAIShlDS(evData); break;
		case 118: remote.SetRating(evData); break;
		case 119: remote.SetMissionDuelCheckSet(evData); break;
		case 120: remote.SetMissionDuelStartSet(evData); break;
		case 121: remote.SetMissionDuelEndClear(evData); break;
		case 122: remote.SetRoket(evData); break;
		case 123: remote.SetRoketTarget(evData); break;
		case 124: remote.SetPlus_money_score_playerremote(evData); break;
		case 125: remote.SetBornActor(evData); break;
		case 126: remote.SetAImsActor(evData); break;
		case 127: remote.SetMissionTargetDuelEndDeselect(evData); break;
		case 128: remote.SendRequestCPU_remote(evData); break;
		case 129: remote.SendAnswerCPU_remote(evData); break;
		case 130: remote.ProcessingCPU_Recovery(evData); break;
		case 131: remote.SendResetCPU_remote(evData); break;
		case 132: remote.SetAMX_Update(evData); break;
		}
	}
}
