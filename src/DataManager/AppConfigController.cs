/*
 * Fetches and updates the app version config, held as AppConfig. Both BuildWWW overloads turn a
 * relative path into a full URL using SERVER_URL and MakeRequestURL before the base class builds
 * the request. GetCurrentVersion sends a plain request, and UpdateCurrentVersion posts a JSON
 * body.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using DataManager;

namespace DataManager{
	public class AppConfigController : BaseDataController {
		/// <summary>
		/// Stays 0 until Start sets the Android id, so a GetCurrentVersion call before Start uses
		/// 0.
		/// </summary>
		private int PlatformID = 0;
		
		public AppConfig Data{
			get{
				if(data == null){
					data = new AppConfig();
				}
				return (AppConfig)data;
			}
			set{
				data = value;
			}
		}
		
		// Use this for initialization
		void Start () {
			data = new AppConfig();
			PlatformID = (int)APIConsts.PLATFORM.ANROID;
		}
		
		public void GetCurrentVersion(float timeout){
			BuildWWW(APIConsts.GET_PLATFROM_VERSION + "/" + PlatformID, timeout);
			
			SendData();
		}


		
		public override void BuildWWW (string url, float timeout)
		{
			requestURL = APIConsts.SERVER_URL + url;
			url = MakeRequestURL(requestURL);
			base.BuildWWW (url, timeout);
		}

		public override void BuildWWW (string url, byte[] data, Dictionary<string, string> headers, float timeout)
		{
			requestURL = APIConsts.SERVER_URL + url;
			url = MakeRequestURL(requestURL);
			base.BuildWWW (url, data, headers, timeout);
		}

		/// <summary>
		/// Writes the new version into the held data first, so build sends it with the stored keys;
		/// the body is the UTF-8 JSON text, sent with the datatype and contenttype headers.
		/// </summary>
		public void UpdateCurrentVersion(string currentVersion, float timeout){

			((AppConfig)data).VersionNo = currentVersion;
			JSONObject tempData = data.build();
			
			Dictionary<string,string> tempHeaders = new Dictionary<string, string>();
			tempHeaders.Add("datatype","json");
			tempHeaders.Add("contenttype","application/json");
			
			byte[] encodedData = Encoding.UTF8.GetBytes(tempData.ToString());
			Debug.Log("Json data:" + tempData.ToString());
			BuildWWW(APIConsts.UPDATE_CURRENT_VERSION, encodedData, tempHeaders,timeout);
			
			SendData();
		}
	}
}
