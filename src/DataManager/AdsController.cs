/*
 * Requests the ads slot config for the Android platform id and exposes the result as Ads. BuildWWW
 * prefixes SERVER_URL and runs the URL through MakeRequestURL before the base builds the request.
 */
using UnityEngine;

namespace DataManager{
	public class AdsController : BaseDataController {
		private int PlatformID = (int)APIConsts.PLATFORM.ANROID;

		/// <summary>
		/// When nothing is stored, creates an Ads with all slots at -1, so reads never return null.
		/// </summary>
		public Ads Data{
			get{
				if(data == null){
					data = new Ads();
				}
				return (Ads)data;
			}
			set{
				data = value;
			}
		}

		// Use this for initialization
		void Start () {
			PlatformID = (int)APIConsts.PLATFORM.ANROID;
			requestURL = APIConsts.SERVER_URL + APIConsts.GET_ADS_CONFIG + "/" + PlatformID;
			data = new Ads();
		}

		public override void BuildWWW (string url, float timeout)
		{
			requestURL = APIConsts.SERVER_URL + url;
			url = MakeRequestURL(requestURL);
			base.BuildWWW (url, timeout);
		}

		public void GetAdsConfig(float timeout){
			BuildWWW (APIConsts.GET_ADS_CONFIG + "/" + PlatformID, timeout);
			SendData ();
		}

		// Update is called once per frame
		void Update () {
		}
	}
}
