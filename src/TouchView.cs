/*
 * Turns pointer drags into gestures and spawns. Init loads gesture XML files 1 to GesturesCount
 * into the Dollar recognizer. While the game is in draw or attack status, Update starts a stroke
 * on press. On each move it spends ink by screen distance, records recognizer points, screen
 * points and plane hits, extends the line and reruns recognition. On release it may force the
 * result from the guide step, then maps the result to soldiers, a boss or a skill and advances the
 * guide.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Recognizer.Dollar;
using UnityEngine;
using UnityEngine.UI;
using WobbrockLib;
/// <summary>
/// UI画布触发层
/// </summary>
public class TouchView : MonoBehaviour {
    GameModel game_model;
    TouchModel touch_model;
    private TouchController touch_control;
    public GameObject line_obj;
    public Canvas canvas;
    public Camera ui_camera;
    public GameObject[] wall_arr;

    private LineRenderer line_render;
    private int i;//绘制点数
    //屏幕密度比
    private float canvasScaler;

    //文件路径
    private string FilePath;


    // 墨水进度图
    public Image ink_inner_prog;
    public Text ink_prog_lab;
    //触控层 用来屏蔽其他按钮点击
    public GameObject touchBg;
    // recognize
    private Recognizer.Dollar.Recognizer _rec = new Recognizer.Dollar.Recognizer();
    float press_len;//按压长度
    string result;//Dollar识别结果
    bool isTouch;//是否在触摸
    // Use this for initialization
    void Start () {
        this.game_model = GameModel.Instance;
        line_render = line_obj.GetComponent<LineRenderer>();
    }


	public void Init(){
		touch_model = TouchModel.Instance;
		touch_control = TouchController.Instance;
        #region 滑动层
        this.touch_model.Plane_layer = LayerMask.GetMask("plane");
        #endregion
        // The canvas x scale converts screen pixels into world units in InputConvert.
        canvasScaler = this.canvas.transform.localScale.x;

        FilePath = NetModel.streamAssetsPath + "/Gestures";
        // Each file is requested through a callback, so a gesture is usable only once its load
        // succeeds; failed loads add nothing.
        for (int i = 1; i <= GameData.Instance.GesturesCount; i++)
        {
            string path = FilePath + "/" +i+ ".xml";
            NetModel.Instance.WebApplication.GetFile(path, (bool is_success, string res)=>{
                if (is_success)
                {
                    string gestureString = Util.GetUTF8String(Encoding.ASCII.GetBytes(res));
                    XmlTextReader r = new XmlTextReader(new MemoryStream(Encoding.ASCII.GetBytes(gestureString)));
                    // With no resolver and whitespace nodes dropped, MoveToContent places the
                    // reader on the root element before LoadGesture reads it.
                    r.XmlResolver = null;
                    r.WhitespaceHandling = WhitespaceHandling.None;
                    r.MoveToContent();
                    // getting the gesture object
                    _rec.LoadGesture(path, r);
                }
            })
;        }
	}
    /// <summary>
    /// 读取steam方法
    /// </summary>
    /// <returns>The files.</returns>
    /// <param name="path">Path.</param>
    /// <param name="extension">Extension.</param>
    public string[] GetFiles(string path, string extension)
    {
        canvasScaler = this.canvas.transform.localScale.x;
        List<string> f_strs = new List<string>();
        // Only files directly in path are listed, and the lowercased extension is compared with
        // the dot included, so extension must be given like ".xml".
        string[] filename_p = Directory.GetFiles(path);
        foreach (string i in filename_p)
        {
            if (Path.GetExtension(i).ToLower() == extension)
            {
                f_strs.Add(i);
            }
        }
        return f_strs.ToArray();
    }
    public void InitInkView(){
        // Fill is current ink over maximum; for example, 400 of 800 gives 0.5 and "50%".
        this.ink_inner_prog.fillAmount = touch_model.Draw_length / touch_model.Max_amout;
        this.ink_prog_lab.text = Mathf.Round((touch_model.Draw_length / touch_model.Max_amout) * 100) + "%";
    }

	void Update () {

        // Outside draw and attack states every input is ignored, and isTouch keeps its value.
        if (game_model.Game_status != Constants.game_status_draw && game_model.Game_status != Constants.game_status_atk)
        {
            return;
        }

        if ((Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) 
		{
            isTouch = true;
            // Buffers are cleared and isTouch is set before the ink check, so a press with no ink
            // still wipes the old stroke and its release still runs the guide switch.
            touch_model.Points.Clear();
            touch_model.Create_pos_list.Clear();
            touch_model.Input_pos_list.Clear();
            if (touch_model.Draw_length <= 0)
            {
                return;
            }

            press_len = 0;
            line_obj.SetActive(true);
            line_render.startWidth = 10f;
            line_render.endWidth = 10f;
            i = 0;
            // Last_touch_pos is stored in raw screen pixels, the same units used for move
            // distances and ink cost.
            touch_model.Last_touch_pos = Input.mousePosition;
            Vector3 pos = InputConvert(Input.mousePosition);
            //识别点
            touch_model.Points.Add(new TimePointF(pos.x, pos.y, Time.deltaTime));
            touch_model.Input_pos_list.Add(Input.mousePosition);
            //创建点
            setCreatPoint();
		}
		else if ((Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Moved) || Input.GetMouseButton(0)) 
		{
            // Distance is in screen pixels. A step that would empty the ink is dropped whole and
            // Last_touch_pos is not moved; for example, with 5 ink left an 8 pixel step is
            // skipped, and the next frame measures from the older point.
            float dis = Mathf.Abs(Vector3.Distance(Input.mousePosition, touch_model.Last_touch_pos));
            if ((this.touch_model.Draw_length - dis) <= 0)
            {
                return;
            }
            // i counts line vertices; positionCount grows before the new vertex is written at i -
            // 1.
            i++;
            line_render.positionCount = i;
            Vector3 end_pos = InputConvert(Input.mousePosition);
            //识别点
            touch_model.Points.Add(new TimePointF(end_pos.x, end_pos.y, Time.deltaTime));
            touch_model.Input_pos_list.Add(Input.mousePosition);
            //手势识别
            NBestList match = _rec.Recognize(touch_model.Points, true);
            result = match.Result;
            GameUiController.Instance.SetPauseTxt(result);
            //创建点
            setCreatPoint();
            line_render.SetPosition(i - 1, end_pos);
            // Ink is spent only after the guide is over, while press_len grows either way, so
            // guided strokes can still pass the length check.
            if(GameData.Instance.LocalData.GuideIsOver){
                touch_model.Draw_length -= dis;
            }
            press_len += dis;
            InitInkView();
            touch_model.Last_touch_pos = Input.mousePosition;
		}
		else if ((Input.touchCount == 1 && (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended)) || Input.GetMouseButtonUp(0)) 
		{
            // This rejects a release that has no matching press seen by this script.
            if (!isTouch)
            {
                return;
            }
            isTouch = false;
            int guideId = GuideController.Instance.GetCurrentId();
            Debug.Log(guideId+"guideId");
            // During guide steps 2 to 7 the recognized result is replaced by the expected gesture
            // and analytics events are sent, so the tutorial advances whatever was drawn, provided
            // the length check passes.
            switch (guideId)
            {
                case 2:
                    result = Constants.result_Vertical_line;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1006 , "1");
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1005 , "1");
                    Debug.Log("显示画下弧线放置长矛兵");
                    break;
                case 3:
                    result = Constants.result_Horizontal_line;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1004 , "1");
                    break;
                case 4:
                    result = Constants.result_Arrow;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1014 , "1");
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1015 , "1");
                    Debug.Log("显示上弧线放置魔王");
                    break;
                case 5:
                    result = Constants.result_Arc_line;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1016 , "1");
                    break;
                case 6:
                    result = Constants.result_Vortex;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1024 , "1");
                    break;
                case 7:
                    result = Constants.result_Circle;
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1032 , "1");
                    break;
            }

            // The line and pause text are cleared before the failure check, so rejected strokes
            // are removed from the screen too.
            line_render.positionCount = 0;
			line_obj.SetActive (false);
			GameUiController.Instance.SetPauseTxt("");
			//识别失败
            if (touch_model.Points.Count <= 0 || press_len < 20)
            {
                // A stroke with no points or under 20 screen pixels of travel spawns nothing and
                // also skips NextGuide.
                return;

            }
           // Arc_line summons the selected boss, Arrow capsule, Horizontal_line bowman,
           // Vertical_line infantry, Circle meteorite and Vortex vortex; any other result spawns
           // nothing but still advances the guide.
           switch (this.result)
           {
               case Constants.result_Arc_line:
                   CreateBossByID();
                   break;
               case Constants.result_Arrow:
                   this.CreateSoliders(Constants.role_capsule);
                   break;
               case Constants.result_Circle:
                   this.CreateSkill(Constants.skill_meteorite);
                   AudioControl.Instance.PlayOrStopSoundByName("spike", true, null, false, true);
                   break;
               case Constants.result_Horizontal_line:
                   CreateSoliders(Constants.role_bowman);
                   break;
               case Constants.result_Vertical_line:
                   CreateSoliders(Constants.role_infantry);
                   break;
               case Constants.result_Vortex:
                   this.CreateSkill(Constants.skill_vortex);
                   AudioControl.Instance.PlayOrStopSoundByName("lightning", true, null, false, true);
                   break;
               default:
                   break;

           }
            GuideController.Instance.NextGuide();
		}
	}

    /// <summary>
    /// 根据id创建boss
    /// </summary>
    public void CreateBossByID(){
        // The boss comes from the position of Use_boss_id in BossId_arr; for example, position 3
        // gives role_woodenHorse, and a missing id (-1) or a position above 6 keeps dragon.
        int index = GameData.Instance.BossId_arr.IndexOf(GameData.Instance.PlayerData.Use_boss_id);
        string boss_name = "dragon";
        switch (index)
        {
            case 0:
                boss_name = "bigMan";
                break;
            case 1:
                boss_name = "dragon";
                break;
            case 2:
                boss_name = "ultraman";
                break;
            case 3:
                boss_name = "role_woodenHorse";
                break;
            case 4:
                boss_name = "robot";
                break;
            case 5:
                boss_name = "role_evil";
                break;
            case 6:
                boss_name = "role_giantGod";
                break;
        }
        this.CreateSoliders(boss_name);
    }
/// <summary>
/// Craetes the soliders.
/// </summary>
/// <param name="obj_name">Object name.</param> 所名角色名字
	void CreateSoliders(string obj_name){
		// Soldiers are placed at the plane hit points collected during the stroke.
		RoleController.Instance.CreateRoleByPoint(touch_model.Create_pos_list , obj_name, true);
	}

    void CreateSkill(string skill_name){
        // Skills receive the raw screen positions rather than plane hits.
        SkillController.Instance.DrawCreateSkill(skill_name , touch_model.Input_pos_list);
    }

    /// <summary>
    /// 设置取点方法
    /// </summary>
    void setCreatPoint(){
        // A ray that misses the plane layer within 100 units adds no point, so Create_pos_list can
        // end up shorter than Points.
        Ray input_ray = GameObject.Find("Game Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(input_ray, out hit, 100 , touch_model.Plane_layer))
        {
            Vector3 point = hit.point;
            touch_model.Create_pos_list.Add(point);
        }
    }

    Vector3 InputConvert(Vector3 _vec)
    {
       

        float scale = GameData.Instance.Sreen_scale;
        Vector3 v = new Vector3();

        // Centres the pixel on the screen, scales it by canvasScaler, offsets it by the UI camera,
        // then divides by Sreen_scale, with z fixed at 5; for example, x = 1080 on a 1080-wide
        // screen with scaler 0.01, camera x 0 and scale 1 gives 5.4.
        v.z = 5;

        v.x = (_vec.x - Screen.width / 2f) * canvasScaler + ui_camera.transform.position.x;
        v.y = (_vec.y - Screen.height / 2f) * canvasScaler+ ui_camera.transform.position.y;

        v.x = v.x / scale;
        v.y = v.y / scale;
        return v;
    }
    /// <summary>
    /// 控制墙壁出现隐藏
    /// </summary>
    public void showOrHideWall(bool isShow){
        for (int i = 0; i < wall_arr.Length; i++)
        {
            this.wall_arr[i].SetActive(isShow);
        }
    }
}
