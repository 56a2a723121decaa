/*
 * Holds one score record for a user, mode and level, along with play counters, and converts it to
 * and from JSON. Two parse overloads read the same keys, one from a raw string through MiniJSON
 * into the inherited root dictionary and one from a JSONObject a caller such as UserInfo has
 * already parsed. build produces the body for creating or updating a score, while
 * UpdateUserTracking and buildUserTracking serve a separate tracking request made of play counters
 * and the last play date. Parse failures are only logged, leaving fields not yet reached at their
 * earlier values.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DataManager
{
    public class HighScore : BaseDataStruct
    {
        /// <summary>
        /// -1 for user and score marks an unset record; Clear restores these five values but not
        /// id, dailyPlay or lastDatePlay.
        /// </summary>
        public HighScore()
        {
            user_id = -1;
            score = -1;
            modeid = 0;
            level_id = 0;
            totalPlay = 0;
        }

        /// <summary>
        /// id, dailyPlay and lastDatePlay keep their defaults of 0, 0 and null.
        /// </summary>
        public HighScore(int userid, int score, int modeid, int levelid, int totalPlay)
        {
            this.user_id = userid;
            this.score = score;
            this.modeid = modeid;
            this.level_id = levelid;
            this.totalPlay = totalPlay;
        }

        /// <summary>
        /// If parsing fails, fields stay at the C# defaults 0 and null, not the -1 markers of the
        /// parameterless constructor.
        /// </summary>
        public HighScore(string obj)
        {
            parse(obj);
        }

        private int id;
        private int user_id;
        private int score;
        private int modeid;
        private int level_id;
        private int totalPlay;
        private int dailyPlay;
        private string lastDatePlay;

        public int ID
        {
            set { this.id = value; }
            get { return id; }
        }

        public int UserId
        {
            set { this.user_id = value; }
            get { return this.user_id; }
        }

        public int Score
        {
            set { this.score = value; }
            get { return this.score; }
        }

        public int ModeID
        {
            set { this.modeid = value; }
            get { return this.modeid; }
        }

        public int LevelID
        {
            set { this.level_id = value; }
            get { return this.level_id; }
        }

        public int TotalPlay
        {
            set { this.totalPlay = value; }
            get { return this.totalPlay; }
        }

        public int DailyPlay
        {
            set { dailyPlay = value; }
            get { return dailyPlay; }
        }

        public string LastDatePlay
        {
            set { lastDatePlay = value; }
            get { return lastDatePlay; }
        }

        public override void parse(string obj)
        {
            try
            {
                // An empty string skips parsing and leaves every field unchanged; a null string
                // throws inside the try and is only logged.
                if (obj.Length > 0)
                {
                    root = (Dictionary<string, object>)MiniJSON.Json.Deserialize(obj);

                    // Each value is turned to text before TryParse, so 7 and "7" both give 7,
                    // while a non-numeric value sets the field to 0. A missing key throws and
                    // skips every field after it.
                    int.TryParse(root["id"].ToString(), out id);
                    int.TryParse(root["user_id"].ToString(), out user_id);
                    int.TryParse(root["score"].ToString(), out score);
                    int.TryParse(root["modeid"].ToString(), out modeid);
                    int.TryParse(root["level_id"].ToString(), out level_id);
                    int.TryParse(root["total_play"].ToString(), out totalPlay);
                    int.TryParse(root["daily_play"].ToString(), out dailyPlay);
                    // Kept as the dictionary value's text, with no date parsing.
                    lastDatePlay = root["last_date_play"].ToString();
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }

        }

        public override void parse(JSONObject obj)
        {
            try
            {
                if (obj != null)
                {
                    // Same keys and order as the string overload; an exception part way leaves
                    // earlier fields updated and later ones untouched.
                    int.TryParse(obj["id"].ToString(), out id);
                    int.TryParse(obj["user_id"].ToString(), out user_id);
                    int.TryParse(obj["score"].ToString(), out score);
                    int.TryParse(obj["modeid"].ToString(), out modeid);
                    int.TryParse(obj["level_id"].ToString(), out level_id);
                    int.TryParse(obj["total_play"].ToString(), out totalPlay);
                    int.TryParse(obj["daily_play"].ToString(), out dailyPlay);
                    // .str reads the node's string value instead of its serialized form.
                    lastDatePlay = obj["last_date_play"].str;
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        public override JSONObject build()
        {
            // id, daily_play and last_date_play are not sent in this body.
            JSONObject re = new JSONObject(JSONObject.Type.OBJECT);
            re.AddField("user_id", user_id);
            re.AddField("score", score);
            re.AddField("modeid", modeid);
            re.AddField("level_id", level_id);
            re.AddField("total_play", totalPlay);

            return re;
        }

        public JSONObject buildUserTracking()
        {
            // Tracking body: play counters and last play date, without score or level.
            JSONObject re = new JSONObject(JSONObject.Type.OBJECT);
            re.AddField("user_id", user_id);
            re.AddField("modeid", modeid);
            re.AddField("total_play", totalPlay);
            re.AddField("daily_play", dailyPlay);
            re.AddField("last_date_play", lastDatePlay);

            return re;
        }

        /// <summary>
        /// Only the tracking fields are overwritten; score, level and id keep their values.
        /// </summary>
        public void UpdateUserTracking(int userID, int ModeID, int totalPlay, int dailyPlay, string lastDatePlay)
        {
            this.dailyPlay = dailyPlay;
            this.totalPlay = totalPlay;
            this.lastDatePlay = lastDatePlay;
            user_id = userID;
            modeid = ModeID;
        }

        /// <summary>
        /// Matches the parameterless constructor; id, dailyPlay and lastDatePlay are left as they
        /// are.
        /// </summary>
        public override void Clear()
        {
            this.user_id = -1;
            this.score = -1;
            this.modeid = 0;
            this.level_id = 0;
            this.totalPlay = 0;
        }
    }
}
