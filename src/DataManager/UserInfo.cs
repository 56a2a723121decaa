/*
 * Represents a player account, made of a device id, name, password, email and social id, plus the
 * player's own high scores, and converts it to and from JSON. The string overload reads the
 * account fields and the optional ownHighscore array in separate try blocks, so a failure in one
 * does not stop the other, while the JSONObject overload nests the score read inside the account
 * read. build emits only the account fields, and Clear blanks them and resets each nested
 * HighScore before dropping the array.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DataManager
{
    public class UserInfo : BaseDataStruct
    {
        public UserInfo()
        {
            username = string.Empty;
            // Default password and email come from APIConsts, so a fresh object sent by CreateUser
            // still has values for both.
            password = APIConsts.DEFAULT_PASSWORD;
            email = APIConsts.DEFAULT_EMAIL;
            social_id = 0;
            highscores = null;
        }

        /// <summary>
        /// id and highscores keep their defaults, 0 and null.
        /// </summary>
        public UserInfo(string deviceID, string username, string password, string email, int social_id)
        {
            this.deviceID = deviceID;
            this.username = username;
            this.password = password;
            this.email = email;
            this.social_id = social_id;
        }

        public UserInfo(string obj)
        {
            parse(obj);
        }

        private int id;
        private string deviceID;
        private string username;
        private string password;
        private string email;
        private int social_id;
        private HighScore[] highscores;

        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        public string DeviceID
        {
            set { deviceID = value; }
            get { return deviceID; }
        }

        public string UserName
        {
            set { username = value; }
            get { return username; }
        }

        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        public string Email
        {
            set { email = value; }
            get { return email; }
        }

        public int SocialID
        {
            set { social_id = value; }
            get { return social_id; }
        }

        public HighScore[] highScores
        {
            set { highscores = value; }
            get { return highscores; }
        }
         

        public override void parse(string obj)
        {
            try
            {
                // Any failure here, including a missing key, stops the remaining account fields
                // but not the score block below.
                root = (Dictionary<string, object>)MiniJSON.Json.Deserialize(obj);

                int.TryParse(root["id"].ToString(), out id);
                this.deviceID = root["device_id"].ToString();
                this.username = root["username"].ToString();
                this.password = root["password"].ToString();
                this.email = root["email"].ToString();
                int.TryParse(root["social_id"].ToString(), out social_id);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
            
            try
            {
                // The JSONObject parse runs only when the text contains the ownHighscore key name.
                if (obj.Contains("ownHighscore")) {
                    JSONObject json = new JSONObject(obj);
                    JSONObject jhighscores = json["ownHighscore"];
                    // An empty or non-array value leaves highscores as it was; each element is
                    // reserialized and parsed by HighScore's string constructor.
                    if (jhighscores.IsArray && jhighscores.Count>0)
                    {
                        highscores = new HighScore[jhighscores.Count];
                        for (int i = 0; i < jhighscores.Count; i++)
                        {
                            highscores[i] = new HighScore(jhighscores[i].ToString());
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        public override JSONObject build()
        {
            JSONObject re = new JSONObject(JSONObject.Type.OBJECT);
            re.AddField("device_id", deviceID);
            re.AddField("username", username);
            re.AddField("password", password);
            re.AddField("email", email);
            re.AddField("social_id", social_id);

            return re;
        }

        public override void parse(JSONObject obj)
        {
            try
            {
                if (obj != null)
                {
                    int.TryParse(obj["id"].ToString(), out id);
                    this.deviceID = obj["device_id"].str;
                    this.username = obj["username"].str;
                    this.password = obj["password"].str;
                    this.email = obj["email"].str;
                    int.TryParse(obj["social_id"].ToString(), out social_id);
                    try
                    {
                        JSONObject jhighscores = obj["ownHighscore"];
                        // Unlike the string overload, an empty array here replaces highscores with
                        // a zero-length array.
                        if (jhighscores != null && jhighscores.IsArray)
                        {
                            highscores = new HighScore[jhighscores.Count];
                            for (int i = 0; i < jhighscores.Count; i++)
                            {
                                // Built with the parameterless constructor first, so a failed
                                // parse leaves the -1 user and score markers instead of zeros.
                                highscores[i] = new HighScore();
                                highscores[i].parse(jhighscores[i]);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e.Message);
                    }
                }

            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        /// <summary>
        /// id is left unchanged.
        /// </summary>
        public override void Clear()
        {
            deviceID = string.Empty;
            username = string.Empty;
            password = string.Empty;
            email = string.Empty;
            social_id = 0;
            // Each nested score is reset before the array is dropped, which also affects any other
            // holder of those HighScore objects.
            if (highscores != null && highscores.Length > 0)
            {
                for (int i = 0; i < highscores.Length; i++)
                {
                    highscores[i].Clear();
                }
            }
            highscores = null;
        }
    }

}
