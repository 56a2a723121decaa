/*
 * Requests the leaderboard, either overall or for one mode, and lets the base class parse the
 * reply into a TopHighScore. Both BuildWWW overrides prepend the server URL and append the device
 * and token query string before the request is stored.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DataManager
{
    public class TopHighScoreController : BaseDataController
    {
        public TopHighScore Data
        {
            get
            {
                if (data == null) data = new TopHighScore();
                return (TopHighScore)data;
            }
            set { data = value; }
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

        public void GetTopHighScore(float timeout)
        {
            BuildWWW(APIConsts.TOP_HIGHTSCORE, timeout);
            SendData();
        }

        public void GetTopHighScore(int modeid, float timeout)
        {
            // The mode id is appended straight onto the path; mode 2 gives GET_TOP_HIGHTSCORE
            // followed by "2".
            string url = APIConsts.GET_TOP_HIGHTSCORE + modeid;
            BuildWWW(url, timeout);
            SendData();
        }
    }
}
