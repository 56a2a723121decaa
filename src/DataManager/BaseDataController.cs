/*
 * Runs one HTTP request at a time on a MonoBehaviour through Unity's WWW class and hands the
 * response to a parser object. A caller first stores the target with a BuildWWW overload, then
 * calls SendData, which starts two coroutines: one sends the request and waits on it, the other
 * polls once a second for a timeout. Both paths share mRequestStatus, startTime, request and the
 * sending handle, and either may raise OnDataArrived, leaving the status DONE or ERROR for the
 * listener to read. Subclasses supply data and override BuildWWW to prefix the server URL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace DataManager
{
    public class BaseDataController : MonoBehaviour {

	    //Define some varaible
	    public string errorMessage;
	    protected string requestURL;
        protected float timeout;
	    /// <summary>
	    /// Time.time when ISendData began; CheckTimeOut measures elapsed seconds from this value.
	    /// </summary>
	    protected float startTime;
	    private string url;
	    private byte[] body;
	    private Dictionary<string,string> header;
	    private WWW request;
	    /// <summary>
	    /// Handle of the running SendDataWithTimeOut coroutine, kept so CheckTimeOut can stop that
	    /// exact instance.
	    /// </summary>
	    private IEnumerator sending;
	    /// <summary>
	    /// Receives request.text through parse on a successful response; subclasses assign it in
	    /// Start, in their Data getter or in their request methods.
	    /// </summary>
	    protected BaseDataStruct data;
	    public RequestStatus mRequestStatus = RequestStatus.NONE;

	    public float Timeout
	    {
		    set { timeout = value;}
		    get{ return timeout; }
	    }

	    public string URL
	    {
		    set{ url = value; }
		    get{ return url; }
	    }

	    public byte[] Body
	    {
		    set{ body = value;}
		    get{ return body ; }
	    }

	    public Dictionary<string,string> Header
	    {
		    set{ header = value; }
		    get{ return header; }
	    }

	    public virtual void BuildWWW (string url, byte[] body, Dictionary<string,string> header, float timeout)
	    {
		    this.url= url;
		    this.body = body;
		    this.header = header;
		    this.timeout = timeout;
		    // Resetting status, start time and the request reference lets the same controller be
		    // reused for a new call.
		    mRequestStatus = RequestStatus.NONE;

		    startTime=0;
		    request =null;
	    }

	    /// <summary>
	    /// With body and header both null, SendDataWithTimeOut takes the WWW(url) branch and sends
	    /// a GET.
	    /// </summary>
	    public virtual void BuildWWW (string url, float timeout)
	    {
		    this.url= url;
		    this.body = null;
		    this.header = null;
		    this.timeout = timeout;
		    mRequestStatus = RequestStatus.NONE;

		    startTime=0;
		    request =null;
	    }

        //this delegage events will be raised when data arrived
        public event WWWSenderHandler OnDataArrived;
        public delegate void WWWSenderHandler(WWW request);
        //Send data With Timeout
        protected IEnumerator SendDataWithTimeOut()
        {
            //Check if need to send bodyWWW or not
            if (body == null && header == null) request = new WWW(url);
            else request = new WWW(url, body, header);
            //Send request
            yield return request;

            // Unity reports success as a null or empty error string; only then is the status DONE
            // and the text parsed.
            if (request.error == string.Empty || request.error == null)
            {
                mRequestStatus = RequestStatus.DONE;
                if (request.isDone)
                {
                    data.parse(request.text);
                }
            }
            else
            {
                Debug.Log(request.error);
                errorMessage = request.error;
                mRequestStatus = RequestStatus.ERROR;
            }

            // Raised on both success and error, so listeners must read mRequestStatus or
            // errorMessage to tell them apart.
            if (OnDataArrived != null) OnDataArrived(request);
        }
	
	    protected IEnumerator ISendData ()
	    {
		    startTime = Time.time;
		    mRequestStatus = RequestStatus.REQUESTING;
		    // The coroutine is stored in sending as it starts, so CheckTimeOut can stop it later.
		    yield return StartCoroutine(sending = SendDataWithTimeOut());
	    }
	
	    public IEnumerator StartCheckTimeOut ()
	    {
		    // The loop ends once a response or a timeout moves the status off REQUESTING. Example:
		    // with timeout 5, the first poll where Time.time - startTime >= 5 sets ERROR, around
		    // the fifth second, since checks run one second apart.
		    while(mRequestStatus == RequestStatus.REQUESTING) {
				    yield return new WaitForSeconds (1.0f);
				    CheckTimeOut ();
		    }
	    }

	    public void SendData ()
	    {
            // ISendData sets REQUESTING before its first yield, so StartCheckTimeOut, started
            // right after, sees REQUESTING and begins polling.
            StartCoroutine(ISendData());
		    StartCoroutine(StartCheckTimeOut());
	    }

	    // A finished request is left to SendDataWithTimeOut, which parses it before raising OnDataArrived.
	    protected void CheckTimeOut(){
		    // Once sending is stopped no DONE status or parse follows, and listeners receive the
		    // unfinished WWW with the timeout text in errorMessage.
		    if( mRequestStatus == RequestStatus.REQUESTING && (Time.time - startTime) >= (timeout) && !request.isDone){
			    mRequestStatus = RequestStatus.ERROR;
			    StopCoroutine(sending);
			    errorMessage = "REQUEST IS TIMEOUT";
			    if(OnDataArrived != null) OnDataArrived(request);
		    }
	    }
	
	    /// <summary>
	    /// Appends the encrypted device id and the encrypted current refresh token as a query
	    /// string. The input is expected to carry no query of its own, since '?' is added directly,
	    /// and a refresh token must already be loaded in the user manager.
	    /// </summary>
	    public string MakeRequestURL(string url)
	    {
		    // encrypt deviceid
		    string deviceid = APIConsts.deviceid;
		    deviceid = Utils.Encrypt (deviceid, APIConsts.KEY, APIConsts.IV);
		
		    // encrypt refreshtoken
		    string refreshToken = GameHelper.Instance.userManager.mRefreshToken.Data.Token;
			refreshToken = Utils.Encrypt (refreshToken, APIConsts.KEY, APIConsts.IV);
		
		    //--------------------------------------
		    url += "?deviceID=" + deviceid;
            url += "&refreshToken=" + refreshToken;
		
		    return url;
	    }
        //Invoke external event 
        public void RaiseEventRequest(WWW www)
        {
            // Lets other code push a WWW result to this controller's listeners without sending a
            // request.
            if (OnDataArrived != null) OnDataArrived(www);
        }
    }
}
