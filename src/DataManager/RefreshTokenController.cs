/*
 * Fetches a refresh token for this device with a GET to the refresh-token endpoint, carrying the
 * device id, API key and secret key encrypted in the query string. GetRefreshToken builds the URL
 * and sends, and the base class parses the reply into the RefreshToken in data.
 */
using UnityEngine;

namespace DataManager
{
    public class RefreshTokenController : BaseDataController
    {
        public RefreshToken Data
        {
            get
            {
                if (data == null) data = new RefreshToken();

                return (RefreshToken)data;
            }
            set { data = value; }
        }

        public override void BuildWWW(string url, float timeout)
        {
            // MakeRequestURL is not called here, so no refresh token is appended; the three
            // encrypted values take its place.
            requestURL = APIConsts.SERVER_URL + url;
            //encrypt deviceid
            string deviceid = APIConsts.deviceid;
            deviceid = Utils.Encrypt(deviceid, APIConsts.KEY, APIConsts.IV);
            //encrypt api key
            string apikey = APIConsts.APIKEY;
            apikey = Utils.Encrypt(apikey, APIConsts.KEY, APIConsts.IV);
            //encrypt secret key
            string secretkey = APIConsts.SECRET_KEY;
            secretkey = Utils.Encrypt(secretkey, APIConsts.KEY, APIConsts.IV);
            requestURL += "?apikey=" + apikey;
            requestURL += "&secretkey=" + secretkey;
            requestURL += "&device_id=" + deviceid;
            // The finished URL replaces the path argument before the base overload stores it.
            url = requestURL;

            base.BuildWWW(url, timeout);
        }

        public void GetRefreshToken(float timeout)
        {
            this.BuildWWW(APIConsts.GET_REFRESH_TOKEN, timeout);
            SendData();
        }
    }

}
