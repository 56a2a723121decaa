/*
 * Parses a leaderboard reply, a JSON array of user objects, into a UserInfo array, one entry per
 * element. The array is replaced only when the input is an array; otherwise the previous result
 * stays and a message is logged.
 */
using UnityEngine;

namespace DataManager
{
    public class TopHighScore : BaseDataStruct
    {
        UserInfo[] mUserInfo =null;
        public TopHighScore()
        {
            ;
        }

        public UserInfo[] GetUserInfos
        {
            get 
            { 
                return mUserInfo;
            }
        }
        public override void parse(string str)
        {
            try
            {
                JSONObject json = new JSONObject(str);
                if (json.IsArray)
                {
                    // Each element is serialized back to text and parsed again by UserInfo's
                    // string constructor, which also reads any ownHighscore list inside it.
                    mUserInfo = new UserInfo[json.Count];
                    for (int i = 0; i < json.Count; i++)
                    {
                        UserInfo item = new UserInfo(json[i].ToString());
                        mUserInfo[i] = item;
                    }
                }
                else
                {
                    Debug.Log("this is not json array ");
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }
    }

}
