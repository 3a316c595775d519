/*
 * Binds the scene's fort objects into FortModel and shows each side's fort health as a Scrollbar
 * fill. BeginGame runs Init first, which finds the fort nodes, makes sure each one carries a
 * FortItem and gives the two flag positions to SkillModel as skill spawn points. BeginGame then
 * numbers the four FortItems 1 to 4, fills both bars and decides whether the enemy fort appears.
 * beBaseAtk later rescales a bar from the blood value it receives.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FortView : MonoBehaviour {
	public Scrollbar self_fort_prog;
	public Scrollbar enemy_fort_prog;

	private FortModel fort_model;

	public GameObject selffortParent;   //我方堡机父物体
	public GameObject enemyfortParent ; //敌人堡机父物体

	//初始化
	public void Init(){
		fort_model = FortModel.Instance;
		initNode();

		// AddComponent runs only when no FortItem exists, so running Init again at each game start
		// never stacks duplicate FortItems.
		if (!FortModel.Instance.GameSelfFort.GetComponent<FortItem>()) {
			FortModel.Instance.GameSelfFort.AddComponent<FortItem> ();
		}
		if (!FortModel.Instance.GameSelfFortTargetOne.GetComponent<FortItem>()) {
			FortModel.Instance.GameSelfFortTargetOne.AddComponent<FortItem> ();
		}
		if (!FortModel.Instance.GameSelfFortTargetTwo.GetComponent<FortItem>()) {
			FortModel.Instance.GameSelfFortTargetTwo.AddComponent<FortItem> ();	
		}
		if (!FortModel.Instance.GameEnemyFort.GetComponent<FortItem>()) {
			FortModel.Instance.GameEnemyFort.AddComponent<FortItem> ();
		} 
		// Vortex spawns at flag_med1 and meteorites at flag_med2, both children of the player's
		// fort.
		SkillModel.Instance.Vortex_create_pos = FortModel.Instance.GameSelfFortTargetOne.transform.position;
		SkillModel.Instance.Meteorite_create_pos = FortModel.Instance.GameSelfFortTargetTwo.transform.position;
			
	}

	private void InitView(){
	}

	//爆炸开始游戏
	public void BeginGame(){
		Init ();

		showOrHideSelfFort(true);
		// beBaseAtk acts only on index 1 (player bar) and index 4 (enemy bar).
		FortModel.Instance.GameSelfFort.GetComponent<FortItem>().Init(1);
		FortModel.Instance.GameSelfFortTargetOne.GetComponent<FortItem>().Init(2);
		FortModel.Instance.GameSelfFortTargetTwo.GetComponent<FortItem>().Init(3);
		FortModel.Instance.GameEnemyFort.GetComponent<FortItem>().Init(4);

		self_fort_prog.size = 1;
		enemy_fort_prog.size = 1;

		//敌方主塔每第二十个关卡才会出现


		if((LevelModel.Instance.Level % 20 == 0) && (GameModel.Instance.Game_type!=Constants.game_type_wujin)){
			// Levels 20, 40, 60 and so on show the enemy fort and its bar, except in endless mode;
			// every other level hides both.
			FortModel.Instance.GameEnemyFort.SetActive (true);
			enemy_fort_prog.gameObject.SetActive (true);
		}else{
			FortModel.Instance.GameEnemyFort.SetActive (false);
			enemy_fort_prog.gameObject.SetActive (false);
		}
	}

	//士兵碰撞调用
	public void beBaseAtk(float now_blood , int index){
		if (index == 1) {
			// The bar size is the remaining fraction of Fort_blood, e.g. now_blood 30 of 120 gives
			// 0.25; indices 2 and 3 leave both bars unchanged.
			self_fort_prog.size = now_blood / fort_model.Fort_blood;
		} else if (index == 4) {
			enemy_fort_prog.size = now_blood / fort_model.Fort_blood;
		}
	}

	//contain nodes
	public void initNode(){
		// Transform.Find returns null for a missing child, so a renamed "fort" or flag node makes
		// these lines throw; this must run before anything reads the FortModel objects.
		FortModel.Instance.GameSelfFort = selffortParent.transform.Find("fort").gameObject;
		FortModel.Instance.GameSelfFortTargetOne = FortModel.Instance.GameSelfFort.transform.Find("flag_med1").gameObject;
		FortModel.Instance.GameSelfFortTargetTwo = FortModel.Instance.GameSelfFort.transform.Find("flag_med2").gameObject;
		FortModel.Instance.GameEnemyFort = enemyfortParent.transform.Find("fort").gameObject;
	}

	public void showOrHideSelfFort(bool isShow){
		FortModel.Instance.GameSelfFort.SetActive (isShow);
		self_fort_prog.gameObject.SetActive (isShow);
	}

	public void showOrHideEnemyFort(bool isShow){
		FortModel.Instance.GameEnemyFort.SetActive (isShow);
		enemy_fort_prog.gameObject.SetActive (isShow);
	}
}
