/*
 * Startup MonoBehaviour. On Start it picks the canvas match mode and screen scale from the aspect
 * ratio, caps the frame rate at 30 and runs each listed controller's setup in a fixed order. When
 * the app is paused it saves the server time for later offline use.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CpsSdkControl.Instance.EventRequest (CpsKey.cps_20009, "1");

		CanvasScaler c_scale = GameObject.Find ("Canvas").GetComponent<CanvasScaler> ();

		// Screens at least as wide as 375:667 match height; narrower ones match width. For
		// example, 1080x1920 (0.5625) gives a scale of 1920/1334 ≈ 1.44, while 1125x2436 (0.462)
		// gives 1125/750 = 1.5.
		if ((float)Screen.width / (float)Screen.height >= 375f/667f) {
			c_scale.matchWidthOrHeight = 1;
			GameData.Instance.Sreen_scale = Screen.height / 1334f;
		} else {
			c_scale.matchWidthOrHeight = 0;
			GameData.Instance.Sreen_scale = Screen.width / 750f;
		}
			
		//设置帧率
		Application.targetFrameRate = 30; 

		PopupController.Instance.OnSetUp ();
		GameUiController.Instance.OnSetUp ();
		TouchController.Instance.OnSetUp ();
		RoleController.Instance.OnSetUp ();
		BulletController.Instance.OnSetUp ();
		GameController.Instance.OnSetUp ();
		MoneyController.Instance.OnSetUp ();
		EnemyController.Instance.OnSetUp ();
		LevelController.Instance.OnSetUp ();
		AudioControl.Instance.OnSetup ();
		MainUpController.Instance.OnSetUp ();
		SkillController.Instance.OnSetUp ();
		TimeController.Instance.OnSetUp ();
		FortController.Instance.OnSetUp ();
		EndlessController.Instance.OnSetUp ();
		GuideController.Instance.OnSetUp ();
		BuildControl.Instance.OnSetUp ();
		WinTaskModel.Instance.OnSetUp ();
		EffectControl.Instance.OnSetUp ();
		ProgressDisplayControl.Instance.OnSetUp ();
	}

	/// <summary>
	/// 进入后台保存时间,时间为-1时不保存
	/// </summary>
	/// <param name="focus">True or false.</param>
	void OnApplicationPause(bool focus){
		// Unity passes true when the app is paused. A server time of -1 saves nothing and leaves
		// any earlier "offline" value; any other value is stored as a string.
		if (focus) {
			if (TimeController.Instance.Server_time == -1) {
				return;
			}
			Debug.Log ("进入后台" + TimeController.Instance.Server_time.ToString ());
			PlayerPrefs.SetString ("offline", TimeController.Instance.Server_time.ToString());

		} else {
			Debug.Log ("进入前台");
		}
	}
}
