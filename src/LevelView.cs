/*
 * Scene component holding the level name label; Init stores the LevelController singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelView : MonoBehaviour {
	
	public Text lv_name_lab;

	private LevelController level_control;

	public void Init()
	{
		level_control = LevelController.Instance;
	}
}
