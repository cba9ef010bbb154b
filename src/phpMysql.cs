using System.Collections;
using UnityEngine;

/// <summary>
/// The receiver on the phpMysql object of the menu scene. StartMenu sends each server request here
/// with SendMessage and a Hashtable of fields; the fields are posted to the web backend at url, and
/// the reply text goes to StartMenu's handler for that request (cAddUser and cGame have none).
/// </summary>
public class phpMysql : MonoBehaviour {

	public string url = "http://127.0.0.1:8080/";
	public StartMenu sm;

	public void cCheckUser(Hashtable parameters){ StartCoroutine(PostToServer("checkuser.php", parameters, "SetCheckUserFromWWW")); }
	public void cAddUser(Hashtable parameters){ StartCoroutine(PostToServer("adduser.php", parameters, null)); }
	public void cVersionCtrl(Hashtable parameters){ StartCoroutine(PostToServer("versionctrl.php", parameters, "SetCtrlFromWWW")); }
	public void cGamePaid(Hashtable parameters){ StartCoroutine(PostToServer("gamepaid.php", parameters, "SetPaidFromWWW")); }
	public void cServer1(Hashtable parameters){ StartCoroutine(PostToServer("server.php", parameters, "SetServerIPFromWWW_1")); }
	public void cServer2(Hashtable parameters){ StartCoroutine(PostToServer("server.php", parameters, "SetServerIPFromWWW_2")); }
	public void cGame(Hashtable parameters){ StartCoroutine(PostToServer("game.php", parameters, null)); }

	IEnumerator PostToServer(string _page, Hashtable parameters, string _handler){
		WWWForm form = new WWWForm();
		foreach(DictionaryEntry entry in parameters){
			form.AddField(entry.Key.ToString(), System.Convert.ToString(entry.Value));
		}
		WWW www = new WWW(url + _page, form);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)){
			// offline: the menu keeps its stored values
			Debug.Log("phpMysql " + _page + ": " + www.error);
		}else if(_handler != null){
			sm.SendMessage(_handler, www.text);
		}
	}
}
