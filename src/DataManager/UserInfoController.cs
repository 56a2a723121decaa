/*
 * Loads a user by device id or by numeric id, and creates a user for this device, parsing every
 * reply into the UserInfo in data. Both BuildWWW overrides turn an endpoint path into a full URL
 * with the device and token query string. Lookups append their key to a path constant and send a
 * GET, while CreateUser posts the JSON from UserInfo.build.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace DataManager
{
    public class UserInfoController : BaseDataController
    {
        public UserInfo Data
        {
            get
            {
                if (data == null) data = new UserInfo();
                return (UserInfo)data;
            }
            set { data = value; }
        }

        void Start()
        {
            data = new UserInfo();
        }
        public override void BuildWWW(string url, float timeout)
        {
            requestURL = APIConsts.SERVER_URL + url;
            url = MakeRequestURL(requestURL);
            base.BuildWWW(url, timeout);
        }


        public override void BuildWWW(string url, byte[] data, Dictionary<string, string> headers, float timeout)
        {
            requestURL = APIConsts.SERVER_URL + url;
            url = MakeRequestURL(requestURL);
            base.BuildWWW(url, data, headers, timeout);
        }

        public void RequestUserInfobyDeviceId(string deviceId, float timeout)
        {
            // The key is concatenated onto the path as given; device id abc gives USER_BY_DEVICEID
            // followed by abc.
            string url = APIConsts.USER_BY_DEVICEID + deviceId;
            BuildWWW(url, timeout);
            SendData();
        }
        public void RequestUserInfo(int userID, float timeout)
        {
            string url = APIConsts.USER_BY_ID + userID;
            BuildWWW(url, timeout);
            SendData();
        }

        public void CreateUser(float timeout)
        {
            // Only device id and name are set here; password, email and social id keep what Data
            // already holds, which for a fresh object are the constructor defaults.
            Data.DeviceID = APIConsts.deviceid;
            Data.UserName = APIConsts.userName;
            JSONObject jdata = Data.build();
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("datatype", "json");
            headers.Add("contenttype", "application/json");

            byte[] bdata = Encoding.UTF8.GetBytes(jdata.ToString());

            // The endpoint is a literal path here rather than an APIConsts value.
            this.BuildWWW("createuser", bdata, headers, timeout);

            SendData();
        }


    }

}
