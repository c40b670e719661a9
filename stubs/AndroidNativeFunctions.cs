// Stand-in for the phone's native plugin: the connection is this machine's, and a toast is a log
// line.
using System.Net.NetworkInformation;
using UnityEngine;

public class AndroidNativeFunctions {

	/// <summary>
	/// The host sets this when the phone loses its connection.
	/// </summary>
	public static bool offline;

	public static bool isConnectInternet () {
		return !offline && NetworkInterface.GetIsNetworkAvailable ();
	}

	public static void ShowToast (string message) {
		Debug.Log ("Toast: " + message);
	}
}
