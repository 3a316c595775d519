/*
 * Singleton that wraps the GuideView under "Canvas/GuideView" and loads the guide config through
 * GuideMode in OnSetUp. Only showGuide checks that the view exists; the other methods need OnSetUp
 * to have run.
 */
using UnityEngine;

public class GuideController {

	private static readonly GuideController instance = new GuideController();

	public static GuideController Instance {
		get {
			return instance;
		}
	}

	private GuideView _view;
	private GuideMode _model;

	private GuideController() {
		
	}

	public void OnSetUp(){
		_view = GameObject.Find("Canvas/GuideView").GetComponent<GuideView> ();
		_view.Init ();
		_model = GuideMode.Instance;
		_model.InitData ();
	}

	public void showGuide(int id){
		if (!_view) {
			return;	
		}
		_view.showGuide (id);
	}

	public int GetCurrentId(){
		return _view.CurrentId;
	}

	public void NextGuide(){
		_view.NextGuide ();
	}
}
