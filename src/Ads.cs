/*
 * Holds which ad network serves each of four ad slots (banner, fullscreen, link, popup) as
 * integers, with -1 meaning not set, plus a record id. build turns the slots into a JSON object,
 * the two parse overloads fill the fields from a JSON array string or from one JSONObject, and
 * Clear puts every field back to -1. AdsManager casts these integers to AdsServer to pick a
 * network.
 */
using UnityEngine;
using DataManager;

public class Ads : DataManager.BaseDataStruct {
	private int id;
	private int banner;
	private int fullscreen;
	private int link;
	private int popup;

	public Ads(){
		id = -1;
		banner = -1;
		fullscreen = -1;
		link = -1;
		popup = -1;
	}

	public Ads(int bannertype, int fullscreentype, int linktype, int popuptype){
		id = -1;
		banner = bannertype;
		fullscreen = fullscreentype;
		link = linktype;
		popup = popuptype;
	}

	public Ads(string obj){
		parse(obj);
	}

	public int ID{
		get{
			return id;
		}
		set{
			id = value;
		}
	}

	public int BannerType{
		get{
			return banner;
		}
		set{
			banner = value;
		}
	}

	public int FullscreenType{
		get{
			return fullscreen;
		}
		set{
			fullscreen = value;
		}
	}

	public int LinkType{
		get{
			return link;
		}
		set{
			link = value;
		}
	}

	public int PopupType{
		get{
			return popup;
		}
		set{
			popup = value;
		}
	}

	/// <summary>
	/// Writes only the four slot fields; id is not included in the output.
	/// </summary>
	public override JSONObject build ()
	{
		JSONObject dataObj = new JSONObject(JSONObject.Type.OBJECT);
		dataObj.AddField("banner_type", banner);
		dataObj.AddField("fullscreen_type", fullscreen);
		dataObj.AddField("link_type", link);
		dataObj.AddField("popup_type", popup);
		return dataObj;
	}

	/// <summary>
	/// Expects a JSON array, and each element overwrites all five fields, so with two elements the
	/// second one's values are kept. An empty array or the text NULL leaves the fields unchanged. A
	/// value that int.TryParse rejects sets its field to 0, and a missing key throws inside the
	/// try, keeping the fields read before it and only logging the message.
	/// </summary>
	public override void parse (string obj)
	{
		try{
			if(obj.Length > 0 && obj != "NULL"){
				JSONObject jsonobject = new JSONObject(obj);
				if(jsonobject.IsArray){
					for(int i=0;i<jsonobject.Count;i++){
						root = (System.Collections.Generic.Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonobject[i].ToString());
						int.TryParse(root["id"].ToString(),out id);

						int.TryParse(root["banner_type"].ToString(),out banner);
						int.TryParse(root["fullscreen_type"].ToString(),out fullscreen);
						int.TryParse(root["link_type"].ToString(),out link);
						int.TryParse(root["popup_type"].ToString(),out popup);
					}
				}
				else{
					Debug.Log("this is not json array ");
				}
			}
		}
		catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
	}

	/// <summary>
	/// Reads the same keys from a single object; a null argument changes nothing.
	/// </summary>
	public override void parse (JSONObject obj)
	{
		try{
			if(obj != null){
				int.TryParse(obj["id"].ToString(),out id);
				int.TryParse(obj["banner_type"].ToString(),out banner);
				int.TryParse(obj["fullscreen_type"].ToString(),out fullscreen);
				int.TryParse(obj["link_type"].ToString(),out link);
				int.TryParse(obj["popup_type"].ToString(),out popup);
			}
		}
		catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
	}

	public override void Clear ()
	{
		id = -1;
		banner = -1;
		fullscreen = -1;
		link = -1;
		popup = -1;
	}
}
