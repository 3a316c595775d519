/*
 * Drives the loading scene. At startup any other active scene is replaced by "load". Start then
 * begins loading "game" in the background with activation held back. The coroutine mirrors
 * progress on the bar and text and calls loadScene once when the bar reaches 90%. Each loadScene
 * call decrements NetModel's Post_count, and the game scene activates once that count reaches
 * zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Load : MonoBehaviour {
	public Text load_txt;
	public Scrollbar load_prog;
	public GameObject netError;
	private AsyncOperation operation;

	[RuntimeInitializeOnLoadMethod]
	static void Initialize()
	{
		if (SceneManager.GetActiveScene().name == "load")
		{
			return;
		}
		SceneManager.LoadScene("load");
	}

	void Start () {
		load_txt.text = "加载中。。。";
		load_prog.size = 0;
		StopCoroutine("LoadingScene");
		StartCoroutine(LoadingScene());
		CpsSdkControl.Instance.EventRequest(CpsKey.cps_20006);
		netError.SetActive(false);
	}

	//Load数据,根据刷新进度条
	IEnumerator LoadingScene()
	{
		operation = SceneManager.LoadSceneAsync("game");
		operation.allowSceneActivation = false;
		NetController.Instance.onSetUp();
		// Registers this loader with NetModel so that other code can reach loadScene and
		// ShowNetError.
		NetModel.Instance.Load = this;
		while (!operation.isDone)
		{
			// While activation is held back, Unity's progress stops at 0.9, so at that point the
			// bar jumps to full. isDone only turns true after activation is allowed.
			if (operation.progress < 0.9f)
			{
				load_prog.size = operation.progress;
			}
			else
			{
				load_prog.size = 1f;
			}
			load_txt.text = ((int)(load_prog.size * 100)).ToString() + "%";
			// reload_over makes this call happen once, although the loop keeps running until the
			// scene activates.
			if (load_prog.size >= 0.9f && !reload_over)
			{
				reload_over = true;
				loadScene();
			}
			yield return null;
		}
	}

	private bool reload_over = false;

	public void loadScene()
	{
		NetModel.Instance.Post_count--;
		Debug.Log("NetModel.Instance.Post_count        "+NetModel.Instance.Post_count);
		if (NetModel.Instance.Post_count <= 0)
		{
			operation.allowSceneActivation = true;
			Debug.Log("进入加载场景");
		}
	}

	public void ShowNetError()
	{
		netError.SetActive(true);
	}
}
