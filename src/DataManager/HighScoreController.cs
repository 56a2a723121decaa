/*
 * Sends score and play-tracking requests for the current player through the base controller, with
 * the HighScore in data serving as both request source and response target. Each public method
 * fills a HighScore from arguments or APIConsts values, serializes it to UTF-8 JSON with two fixed
 * headers, and passes an endpoint path to BuildWWW, which prepends the server URL and appends the
 * device and token query string. SendData then starts the request, and callers learn the outcome
 * from OnDataArrived.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
namespace DataManager
{
    public class HighScoreController : BaseDataController
    {
        public HighScore Data
        {
            get
            {
                // Lazy creation lets callers use Data before Start has run.
                if (data == null) data = new HighScore();
                return (HighScore)data;
            }
            set { data = value; }
        }

        void Start()
        {
            data = new HighScore();
        }

        public override void BuildWWW(string url, byte[] body, Dictionary<string, string> header, float timeout)
        {
            // Every request built here goes through this override, so the url arguments are
            // endpoint paths, not full URLs.
            requestURL = APIConsts.SERVER_URL + url;
            url = MakeRequestURL(requestURL);

            base.BuildWWW(url, body, header, timeout);
        }

        public void UpdateUserTracking(float timeout)
        {
            // Copies tracking values from APIConsts into the existing record, whose score and
            // level stay as they were; the reply is later parsed back into this same object.
            Data.UpdateUserTracking(APIConsts.userid, APIConsts.gameMode, APIConsts.totalPlay, APIConsts.dailyPlay, APIConsts.lastDatePlay);
            JSONObject jdata = Data.buildUserTracking();
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("datatype", "json");
            headers.Add("contenttype", "application/json");
            byte[] bdata = Encoding.UTF8.GetBytes(jdata.ToString());
            Debug.Log("Json data:" + jdata.ToString());

            this.BuildWWW(APIConsts.UPDATE_USER_TRACKING, bdata, headers, timeout);

            SendData();
        }

        public void CreateHighScore(int userID, int score, int modeID, int levelID, int totalPlay, float timeout)
        {
            string url = APIConsts.SERVER_URL + APIConsts.CREATE_HIGH_SCORE;
            url = MakeRequestURL(url);
            // Replacing data means this request's reply is parsed into the new record.
            data = new HighScore(userID, score, modeID, levelID, totalPlay);
            JSONObject jdata = data.build();
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("datatype", "json");
            headers.Add("contenttype", "application/json");

            byte[] bdata = Encoding.UTF8.GetBytes(jdata.ToString());
            Debug.Log("Json data:" + jdata.ToString());

            this.BuildWWW(APIConsts.CREATE_HIGH_SCORE, bdata, headers, timeout);

            SendData();
        }

        public void UpdateHighScore(float timeout)
        {
            // Current user, high score, mode, level and play count all come from APIConsts.
            data = new HighScore(APIConsts.userid, APIConsts.highScore, APIConsts.gameMode, APIConsts.gameLevel, APIConsts.totalPlay);
            JSONObject jdata = data.build();
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("datatype", "json");
            headers.Add("contenttype", "application/json");

            byte[] bdata = Encoding.UTF8.GetBytes(jdata.ToString());
            Debug.Log("Json data:" + jdata.ToString());

            this.BuildWWW(APIConsts.UPDATE_HIGH_SCORE, bdata, headers, timeout);

            SendData();
        }
    }

}
