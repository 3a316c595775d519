/*
 * Shows a boss gallery: a row of slots built from the boss id list, a preview of the selected
 * boss, and one action button whose look follows that boss's state. initUI builds the slots once,
 * then initMonsterBox selects a boss. initStatus derives the boss's state and initGetBtn redraws
 * the button, and the preview is either a static icon or a 3D model under RenderCamera. Loaded
 * models are cached in WinBossModel.Monster by preview id and reused. OnGetBtnClick deploys or
 * obtains the selected boss, reports an analytics event and recomputes the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinBossView : BasePop
{
  
    [Tooltip("怪兽的预制体")]
    public GameObject monsterItem;

    [Tooltip("预制体的父节点")]
    public GameObject content;
    [Tooltip("怪兽盒子里面的 按钮")]
    public Image monsterBtn;

    public GameObject monsterBtn1;
    public GameObject monsterBtn2;

    public GameObject unlock;
    public GameObject mosterIcon;

    private bool isPost = false;

    private int status;
    //1 上阵中 2 未上阵 3 可获取  4 未解锁
    private int nowIndex = 4000;
    public GameObject rawImage;
    /// <summary>
    /// Found by name in initPrefab; initMonsterBox parents the boss models under it.
    /// </summary>
    private GameObject RenderCamera;

    public Sprite[] monsterBtnArr;
    public Sprite[] monsterIconArr;

    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        initUI();
    }

    public void initUI() {

        GameUiController.Instance.SetUiModelCamerActive(true);
        rawImage.SetActive(true);
       
        // The slots must exist before initItem reads them by child index, and initPrefab must set
        // nowIndex before it is passed below.
        initPrefab();
        initItem();
        initMonsterBox(nowIndex);
    
    }

    public void initPrefab() {


        // The slots and RenderCamera are set up only on the first show; later shows keep the slots
        // built here.
        if (isPost) {

            return;
        }

        int length = WinBossModel.Instance.BossCount;

        Debug.Log(length + "length");

        for (int i = 0; i < length; i++)
        {
            GameObject item = Instantiate(monsterItem);
            item.transform.SetParent(content.transform, false);

            item.SetActive(true);

        }

        isPost = true;
        RenderCamera = GameObject.Find("RenderCamera");

        // Starts the selection on the first boss in the list.
        nowIndex = GameData.Instance.BossId_arr[0];


    }

    public void initItem() {

        for (int i = 0; i < WinBossModel.Instance.BossCount; i++)
        {

            GameObject item = content.transform.GetChild(i).gameObject;

            // A slot past the end of BossId_arr gets -1; for example, 6 slots and 4 ids give -1 to
            // slots 4 and 5.
            int boss_id = -1;

            if (i < GameData.Instance.BossId_arr.Count) {

                boss_id = GameData.Instance.BossId_arr[i];   
            }

           item.GetComponent<WinBossItem>().init(boss_id); 
        }

    }



    public void initMonsterBox(int boss_id = 0) {

        // Capped at 5, so boss 4000 previews as 4000 plus the level: level 3 gives 4003 and level
        // 8 gives 4005. Any other id previews as itself.
        int monsterLv = GameData.Instance.PlayerData.Soldies_advace_lv ;

        if (monsterLv > 5) {

            monsterLv = 5;
        }

        int preview_id = boss_id == 4000 ? (boss_id + monsterLv) : boss_id;

        // Set before initStatus because initGetBtn reads nowIndex for the unlock text.
        nowIndex = boss_id;

        initStatus(boss_id);

        initBossItem(boss_id);

     

        // A status-4 boss shows a flat icon from MonsterIcon instead of a model and stops here.
        if (status == 4) {

            GameUiController.Instance.SetUiModelCamerActive(false);
            rawImage.SetActive(false);
            mosterIcon.SetActive(true);


            int icon_index = WinBossModel.Instance.MonsterIcon[boss_id];

            mosterIcon.GetComponent<Image>().sprite = monsterIconArr[icon_index];

            return;
        }
        else
        {
            GameUiController.Instance.SetUiModelCamerActive(true);
            rawImage.SetActive(true);
            mosterIcon.SetActive(false);


        }

        // Hides every model under RenderCamera except the Quad, so only the chosen boss stays
        // visible.
        if (RenderCamera.transform.childCount > 0)
            {
                for (int child = 0; child < RenderCamera.transform.childCount; child++)
                {
                    if (RenderCamera.transform.GetChild(child).gameObject.name != "Quad")
                    {
                        RenderCamera.transform.GetChild(child).gameObject.SetActive(false);
                    }
                }

            }


        GameObject item;

        // Reuses a model built on an earlier selection. Otherwise it loads the prefab named by the
        // preview id from Resources/WinBossView and caches it.
        if (WinBossModel.Instance.Monster.ContainsKey(preview_id)) {

               item  = WinBossModel.Instance.Monster[preview_id];

                item.SetActive(true);
           
        }
        else
        {
           
            GameObject obj = Instantiate(Resources.Load("WinBossView/" + preview_id) as GameObject);


            obj.transform.SetParent(RenderCamera.transform, false);
            obj.SetActive(true);


            Debug.Log("id " + preview_id);

            obj.GetComponent<WinBossEffect>().init(preview_id);

            WinBossModel.Instance.Monster.Add(preview_id, obj);

            // Copies the local transform of RenderCamera's first child, except that boss 5001 gets
            // its own position.
            obj.transform.localPosition = RenderCamera.transform.GetChild(0).localPosition;
            if (preview_id == 5001)
            {

                obj.transform.localPosition = new Vector3(0, 1, 6);
            }
                obj.transform.localScale = RenderCamera.transform.GetChild(0).localScale;
            obj.transform.localRotation = RenderCamera.transform.GetChild(0).localRotation;

            item = obj;
        }


        // This checks boss_id, not preview_id; boss 5003 gets no PlayAni call.
        if (boss_id != 5003)  {


            item.GetComponent<WinBossEffect>().PlayAni();
        }
        
    }

    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinBossView");
    }

    /// <summary>
    /// The status comes from the flags. When Is_lock and Is_get are both true, it is 1 if Id equals
    /// Use_boss_id and 2 otherwise. Is_lock true with Is_get false gives 3, and Is_lock false gives
    /// 4 whatever Is_get is.
    /// </summary>
    public void initStatus(int index = 0) {

        ServerData.BossData one_boss_data = GameData.Instance.BossData[index.ToString()];

      



        if (int.Parse(one_boss_data.Id) == GameData.Instance.PlayerData.Use_boss_id && one_boss_data.Is_lock && one_boss_data.Is_get) {
            status = 1;
        }
        else if (one_boss_data.Is_lock && one_boss_data.Is_get)
        {
            status = 2;
        }
        else if (one_boss_data.Is_lock && !one_boss_data.Is_get)
        {

            status = 3;
        }
        else { 
            
            status = 4;
        
        }

        initGetBtn();
    }


    /// <summary>
    /// Statuses 1 and 2 show the text label, reading 已上阵 on sprite 0 or 上阵 on sprite 1. Status 3
    /// shows monsterBtn1 on sprite 1. Status 4 hides the button and shows the UnlockDic text for
    /// nowIndex.
    /// </summary>
    public void initGetBtn() {

        if (status == 1) {

            unlock.SetActive(false);
            monsterBtn.gameObject.SetActive(true);
            monsterBtn.sprite = monsterBtnArr[0];
            monsterBtn1.SetActive(false);
            monsterBtn2.SetActive(true);
            monsterBtn2.GetComponent<Text>().text = "已上阵";

        }
        else if(status ==2)
        {
            unlock.SetActive(false);
            monsterBtn.gameObject.SetActive(true);
            monsterBtn.sprite = monsterBtnArr[1];
            monsterBtn1.SetActive(false);
            monsterBtn2.SetActive(true);
            monsterBtn2.GetComponent<Text>().text = "上阵";

        }
        else if (status == 3)
        {
            unlock.SetActive(false);
            monsterBtn.gameObject.SetActive(true);
            monsterBtn.sprite = monsterBtnArr[1];
            monsterBtn1.SetActive(true);
            monsterBtn2.SetActive(false);
        }
        else if (status == 4)
        {
            unlock.SetActive(true);
            monsterBtn.gameObject.SetActive(false);

            Debug.Log("nowIndex" + nowIndex);

            string str = WinBossModel.Instance.UnlockDic[nowIndex];
            unlock.GetComponent<Text>().text = str;
        }

    }


    /// <summary>
    /// Every slot gets the chosen id so each can show or hide its own selection mark.
    /// </summary>
    public void initBossItem(int chooseIndex) {

        for (int i = 0; i < content.transform.childCount; i++)
        {
           GameObject item = content.transform.GetChild(i).gameObject;
           item.GetComponent<WinBossItem>().showOrHideNowIcon(chooseIndex);


        }

 
    }

    /// <summary>
    /// Statuses 1 and 4 do nothing. Status 2 sets the boss in use locally and on the server, and
    /// initStatus then turns it into 1. Status 3 asks the server to grant the boss, and the state
    /// is recomputed at once from the local BossData.
    /// </summary>
    public void OnGetBtnClick()
    {
        if (status == 1) {


        }
        else if(status ==2){

            GameData.Instance.PlayerData.Use_boss_id = nowIndex;
            NetController.Instance.UpdateUserInfo("use_boss_id", nowIndex, (int)UserData.use_boss_id);

            UseCps(nowIndex);

            initStatus(nowIndex);
        }

        else if (status == 3)
        {
            NetController.Instance.GetBoss(nowIndex.ToString());


            GetCps(nowIndex);

            initStatus(nowIndex);
        }
        else if (status == 4)
        {

        }


    }

    /// <summary>
    /// Sends one event for each boss from 5001 to 5006 when it is obtained; ids 4000 to 4005 and
    /// any other id send nothing.
    /// </summary>
    public void GetCps(int boss_id) {

        if (boss_id == 4000) {
            
        }
        else if (boss_id == 4001)
        {

        }
        else if (boss_id == 4002)
        {

        }
        else if (boss_id == 4003)
        {

        }
        else if (boss_id == 4004)
        {

        }
        else if (boss_id == 4005)
        {

        }
        else if (boss_id == 5001)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5011, "1");
            
        }
        else if (boss_id == 5002)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5005, "1");
            
        }
        else if (boss_id == 5003)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5008, "1");
            
        }
        else if (boss_id == 5004)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5014, "1");
            
        }
        else if (boss_id == 5005)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5017, "1");
            
        }
        else if (boss_id == 5006)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5020, "1");
            
        }


    }

    /// <summary>
    /// Every id from 4000 to 4005 reports cps_5002 when deployed, each id from 5001 to 5006 reports
    /// its own key, and any other id sends nothing.
    /// </summary>
    public void UseCps(int boss_id)
    {
        if (boss_id == 4000)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 4001)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 4002)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 4003)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 4004)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 4005)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5002, "1");
        }
        else if (boss_id == 5001)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5010, "1");
        }
        else if (boss_id == 5002)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5004, "1");
        }
        else if (boss_id == 5003)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5007, "1");
        }
        else if (boss_id == 5004)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5013, "1");
        }
        else if (boss_id == 5005)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5016, "1");
        }
        else if (boss_id == 5006)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5019, "1");
        }
    }

    /// <summary>
    /// Same grant path as status 3 in OnGetBtnClick, run only when the ad reports isOver.
    /// </summary>
    void OnGetBossAdCallBack(bool isOver,int type) {


        if (isOver) {

                     
            NetController.Instance.GetBoss(nowIndex.ToString());


            GetCps(nowIndex);

            initStatus(nowIndex);
        
        }

    }

}
