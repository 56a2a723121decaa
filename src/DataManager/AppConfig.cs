/*
 * Holds the server's version number and the keys for each ad network, with a record id. build
 * writes the version and five keys, but not the id, under the static key names. parse reads them
 * back from a single JSONObject or from the last element of a JSON array string. Clear resets
 * everything to -1 and empty strings. AdsManager reads these keys to set up each network.
 */
using UnityEngine;
using System.Collections.Generic;
using DataManager;

namespace DataManager{
	public class AppConfig : DataManager.BaseDataStruct {
		private int id;
		
		private string versionNo;
		private string revmobKey;
		private string admobBannerKey;
		private string admobFullScreenKey;
		private string startAppDevKey;
		private string startAppAppKey;

		/// <summary>
		/// JSON keys shared by build and both parse overloads, so a change here affects both the
		/// body sent and the fields read back.
		/// </summary>
		private static string ADMOBBANNERKEY = "admobbannerkey";
		private static string ADMOBFULLSCREENKEY = "admobfullscreenkey";
		private static string REVMOBKEY = "revmobkey";
		private static string STARTAPPAPPKEY = "startappappkey";
		private static string STARTAPPDEVKEY = "startappdevkey";

		private static string IDSTRING = "id";
		private static string VERSIONNO = "version_no";
		
		/// <summary>
		/// Leaves startAppDevKey null and id at 0.
		/// </summary>
		public AppConfig(string versionNo, string admobbannerkey,string admobfullscreenkey,string revmobkey,string startappkey){
			this.versionNo = versionNo;
			startAppAppKey = startappkey;
			revmobKey = revmobkey;
			admobBannerKey = admobbannerkey;
			admobFullScreenKey = admobfullscreenkey;
		}
		
		/// <summary>
		/// Errors from the string overload of parse propagate out of this constructor, because that
		/// overload has no try.
		/// </summary>
		public AppConfig(string data){
			parse(data);
		}
		
		public AppConfig(){
			
		}
		
		public int ID{
			get{
				return id;
			}
			set{
				id = value;
			}
		}
		
		public string VersionNo{
			get{
				return versionNo;
			}
			set{
				versionNo = value;
			}
		}
		
		public string StartAppAppKey{
			get{
				return startAppAppKey;
			}
			set{
				startAppAppKey = value;
			}
		}

		public string StartAppDevKey{
			get{
				return startAppDevKey;
			}
			set{
				startAppDevKey = value;
			}
		}
		
		public string AdmobBannerKey{
			get{
				return admobBannerKey;
			}
			set{
				admobBannerKey = value;
			}
		}

		public string AdmobFullScreenKey{
			get{
				return admobFullScreenKey;
			}
			set{
				admobFullScreenKey = value;
			}
		}
		
		public string RevmobKey{
			get{
				return revmobKey;
			}
			set{
				revmobKey = value;
			}
		}
		
		public override JSONObject build(){
			JSONObject templateObj = new JSONObject(JSONObject.Type.OBJECT);
			templateObj.AddField(VERSIONNO, versionNo);
			templateObj.AddField(ADMOBBANNERKEY, admobBannerKey);
			templateObj.AddField(ADMOBFULLSCREENKEY, admobFullScreenKey);
			templateObj.AddField(REVMOBKEY, revmobKey);
			templateObj.AddField(STARTAPPAPPKEY, startAppAppKey);
			templateObj.AddField(STARTAPPDEVKEY, startAppDevKey);
			
			return templateObj;

		}

		/// <summary>
		/// Reads string values through str. A null argument changes nothing, and an exception is
		/// only logged, keeping the fields read before it.
		/// </summary>
		public override void parse(JSONObject obj){
			try{
				if(obj != null){
					int.TryParse(obj[IDSTRING].ToString(),out id);
					versionNo = obj[VERSIONNO].str;
					admobBannerKey = obj[ADMOBBANNERKEY].str;
					admobFullScreenKey = obj[ADMOBFULLSCREENKEY].str;
					revmobKey = obj[REVMOBKEY].str;
					startAppAppKey = obj[STARTAPPAPPKEY].str;
					startAppDevKey = obj[STARTAPPDEVKEY].str;
				}
			}
			catch(System.Exception ex){
				Debug.Log(ex.Message);
			}
		}
		
		/// <summary>
		/// Expects a JSON array and keeps the last element's values; an empty array changes
		/// nothing. With no try here, a missing key throws KeyNotFoundException and a JSON null
		/// value throws on ToString, and both reach the caller.
		/// </summary>
		public override void parse (string obj)
		{
			JSONObject jsonobject = new JSONObject(obj);
			if(jsonobject.IsArray){
				for(int i=0;i<jsonobject.Count;i++){
					root = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonobject[i].ToString());
					int.TryParse(root[IDSTRING].ToString(),out id);
					versionNo = root[VERSIONNO].ToString();
					admobBannerKey = root[ADMOBBANNERKEY].ToString();
					admobFullScreenKey = root[ADMOBFULLSCREENKEY].ToString();
					revmobKey = root[REVMOBKEY].ToString();
					startAppAppKey = root[STARTAPPAPPKEY].ToString();
					startAppDevKey = root[STARTAPPDEVKEY].ToString();
				}
			}
			else{
				Debug.Log("this is not json array ");
			}
		}
		
		/// <summary>
		/// Unlike the parameterless constructor, which leaves id at 0 and the strings null, this
		/// sets id to -1 and every string to empty.
		/// </summary>
		public override void Clear ()
		{
			id = -1;
			versionNo = string.Empty;
			admobBannerKey = string.Empty;
			revmobKey = string.Empty;
			startAppAppKey = string.Empty;
			startAppDevKey = string.Empty;
			admobFullScreenKey = string.Empty;
		}
	}
}
