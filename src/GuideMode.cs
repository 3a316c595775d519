/*
 * Singleton that loads guide step settings from Guide/GuideJson.json under the streaming assets
 * path into a dictionary keyed by step id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class GuideMode {

	private static readonly GuideMode instance = new GuideMode();

	public static GuideMode Instance {
		get {
			return instance;
		}
	}

	private Dictionary<int,GuideConfig> guide_config;

	private GuideMode() {
		
	}

	public void InitData(){
		// The dictionary is replaced before the request, so Guide_config holds no entries until
		// the GetFile callback has run.
		Guide_config = new Dictionary< int,GuideConfig> ();

		string url = NetModel.streamAssetsPath + "/Guide/GuideJson.json";

		NetModel.Instance.WebApplication.GetFile (url,(is_success,res)=>{

			// Each value in the top-level JSON object must hold all fifteen fields. Every field is
			// read as a string and parsed, so a value that int.Parse or float.Parse rejects throws
			// a FormatException.
			IDictionary dic_json = JsonMapper.ToObject (res);
			foreach (string key in dic_json.Keys) {
				JsonData js = (JsonData)dic_json [key];
				int id = int.Parse (js ["id"].ToString ());
				int desindex = int.Parse (js ["desindex"].ToString ());
				float des_img_x = float.Parse (js ["des_img_x"].ToString ());
				float des_img_y = float.Parse (js ["des_img_y"].ToString ());
				Debug.Log ("###3"+des_img_y);
				int nextid = int.Parse (js ["nextid"].ToString ());
				float arrowalpha = float.Parse (js ["arrowalpha"].ToString ());
				float arrowx = float.Parse (js ["arrowx"].ToString ());
				float arrowy = float.Parse (js ["arrowy"].ToString ());
				float arrowangle = float.Parse (js ["arrowangle"].ToString ());
				int animindex = int.Parse (js ["animindex"].ToString ());
				float framealpha = float.Parse (js ["framealpha"].ToString ());
				float framex = float.Parse (js ["framex"].ToString ());
				float framey = float.Parse (js ["framey"].ToString ());
				float framewidth = float.Parse (js ["framewidth"].ToString ());
				float frameheight = float.Parse (js ["frameheight"].ToString ());

				// The step id comes from the "id" field, not the JSON key, and Dictionary.Add
				// throws on a repeated id, so ids must be unique across the file.
				Guide_config.Add (id, new GuideConfig(id,desindex,des_img_x,des_img_y,nextid
					,arrowalpha,arrowx,arrowy,arrowangle,animindex,framealpha,framex,framey,framewidth,frameheight));
			}
		});
	}

	public Dictionary<int,GuideConfig> Guide_config
	{
		get{ return guide_config; } 
		set{ guide_config = value; }
	}
}
