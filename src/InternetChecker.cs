/*
 * Checks internet access once at start or on each PingStart call. Connections other than local
 * network fail at once, so mobile data counts as none because allowCarrierDataNetwork is false.
 * Otherwise a ping is sent, and Update marks the status Available when it completes within
 * waitingTime, else NotAvailable. stopCheck and clearing ping stop further polling.
 */
using UnityEngine;

public class InternetChecker : MonoBehaviour {

	const bool allowCarrierDataNetwork = false;
	public string pingAddress = "8.8.4.4"; // Google Public DNS server
	const float waitingTime = 2.0f;
	
	Ping ping;
	float pingStartTime;
	
	#region Internet Status
	
	public enum InternetStatus {NotAvailable, Available};
	/// <summary>
	/// Starts as NotAvailable, the first enum value, until a check finishes.
	/// </summary>
	public InternetStatus mInternetStatus;
	
	#endregion
	
	bool stopCheck;
	
	public void PingStart(){
		stopCheck = false;
		bool connectionAvailable;
		switch (Application.internetReachability) {
	        case NetworkReachability.ReachableViaCarrierDataNetwork:
			connectionAvailable = allowCarrierDataNetwork; 
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			connectionAvailable = true;
			break;
		default:
			connectionAvailable = false;
			break;
		}
		
		if (!connectionAvailable) {
			mInternetStatus = InternetStatus.NotAvailable;
			stopCheck = true;
			Debug.Log("No Internet connection 11111");
			return;
		}
		
		ping = new Ping (pingAddress);
		pingStartTime = Time.time;
	}
	void Start(){
		PingStart();
	}
	
	/// <summary>
	/// Example: a ping started at Time.time 5.0 and still running at 7.1 exceeds the two-second
	/// wait and sets NotAvailable.
	/// </summary>
	void Update () {

		if (ping != null && !stopCheck) {
			if (ping.isDone) {
				mInternetStatus = InternetStatus.Available;
				stopCheck = true;
				Debug.Log("Internet connection is available");
			} else if (Time.time - pingStartTime < waitingTime) {
				stopCheck = false;
			} else {
				mInternetStatus = InternetStatus.NotAvailable;
				Debug.Log("No Internet connection 222222 " + System.DateTime.Now.ToString());
				stopCheck = true;
			}
			if(stopCheck){
				ping = null;
			}
		}
	}
}
