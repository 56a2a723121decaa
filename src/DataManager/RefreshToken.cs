/*
 * Holds a refresh token record, made of an id, a device id, the token string and its expiry text,
 * and fills it from server JSON. The string overload passes its input through JSONObject and then
 * MiniJSON into the inherited root dictionary, while the JSONObject overload reads the nodes
 * directly. Both overloads log and swallow errors, so a failed parse leaves the earlier values.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DataManager
{
    public class RefreshToken : BaseDataStruct
    {
        public RefreshToken(string sdeviceID, string sToken, string sExpires)
        {
            this.deviceID = sdeviceID;
            this.refreshToken = sToken;
            this.expires = sExpires;
        }

        public RefreshToken(string data)
        {
            parse(data);
        }

        public RefreshToken()
        {
            ;
        }

        private int id;
        private string deviceID;
        private string refreshToken;
        private string expires;

        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        public string DeviceID
        {
            set { this.deviceID = value; }
            get { return this.deviceID; }
        }

        public string Token
        {
            set { this.refreshToken = value; }
            get { return this.refreshToken; }
        }

        public string Expires
        {
            set { this.expires = value; }
            get { return this.expires; }
        }


        public override void parse(JSONObject obj)
        {
            try
            {
                if (obj != null)
                {
                    // An exception at any key leaves earlier fields set and later ones unchanged.
                    int.TryParse(obj["id"].ToString(), out id);
                    this.deviceID = obj["device_id"].str;
                    this.refreshToken = obj["refresh_token"].str;
                    this.expires = obj["expires"].str;
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        public override void parse(string obj)
        {
            try
            {
                // The text is parsed by JSONObject first, so MiniJSON reads that library's
                // serialized form rather than the raw input.
                JSONObject json = new JSONObject(obj);
                root = (Dictionary<string, object>)MiniJSON.Json.Deserialize(json.ToString());

                int.TryParse(root["id"].ToString(), out id);
                this.deviceID = root["device_id"].ToString();
                this.refreshToken = root["refresh_token"].ToString();
                // Expiry is kept as text.
                this.expires = root["expires"].ToString();
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        public override void Clear()
        {
            // id becomes -1, while the constructors leave it 0 unless a parse sets it.
            id = -1;
            this.deviceID = string.Empty;
            // Goes through the Token property, which writes refreshToken.
            this.Token = string.Empty;
            this.expires = string.Empty;
        }
    }

}
