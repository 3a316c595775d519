/*
 * Singleton that sets up drawing input and the play-area borders. OnSetUp finds and initialises
 * the TouchView, links TouchModel to it, then getScreenBorder raycasts four screen corners onto
 * the plane layer, stores the hits as the drawing bounds and positions the four walls. BeginGame
 * and ReplyInk refill ink in TouchModel and refresh the ink bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using WobbrockLib;
using Recognizer.Dollar;
using DG.Tweening;
using LitJson;


/// <summary>
/// 滑动控制器器
/// </summary>

public class TouchController {

    private static readonly TouchController instance = new TouchController();
    public static TouchController Instance
    {
        get
        {
            return instance;
        }
    }
	TouchView touch_view;
	TouchModel touch_model;

	private TouchController(){

	}

	public void OnSetUp(){
		touch_view = GameObject.Find("game/TouchView").GetComponent<TouchView>();
		// Init must come before getScreenBorder because it sets TouchModel's Plane_layer, which
		// the corner raycasts filter on.
		touch_view.Init();
        touch_model = TouchModel.Instance;
        touch_model.OnSetUp(touch_view);
        getScreenBorder();
	}

	public void BeginGame(){
		touch_model.InitInkDate();
		touch_view.InitInkView();
		touch_model.Points.Clear();
	}
	/// <summary>
	/// 回墨
	/// </summary>
	public void ReplyInk(){
		// Adds one refill step and clamps at the maximum; for example, 780 + 30 with a maximum of
		// 800 gives 800.
		touch_model.Draw_length = touch_model.Draw_length + touch_model.Up_amout;
        if (touch_model.Draw_length  >= touch_model.Max_amout) {
            touch_model.Draw_length  = touch_model.Max_amout;
        }
        touch_view.InitInkView();
	}
    /// <summary>
    /// 获取画布上下左右两边的屏幕外边界点
    /// </summary>
    public void getScreenBorder(){
        Camera ui_camera = GameObject.Find("UiCamera").GetComponent<Camera>();
        Vector2 screen_point_left_top = new Vector2(0 , 0);
        Vector2 screen_point_right_top = new Vector2(ui_camera.pixelWidth , 0);
        // The second pair of corners sits at 95% of the camera's pixel height rather than at the
        // full edge.
        Vector2 screen_point_left_bottom = new Vector2(0 , ui_camera.pixelHeight * 0.95f);
        Vector2 screen_point_right_bottom = new Vector2(ui_camera.pixelWidth , ui_camera.pixelHeight * 0.95f);
        Vector2[] screen_point_arr = new Vector2[]{screen_point_left_top , screen_point_right_top , screen_point_left_bottom , screen_point_right_bottom};
        List<Vector3> screen_point_list = new List<Vector3>();
        Camera ga_camera = GameObject.Find("Game Camera").GetComponent<Camera>();
        for(int i = 0 ; i < screen_point_arr.Length;i ++){
            Ray ray = ga_camera.ScreenPointToRay(screen_point_arr[i]);
            RaycastHit hit;
            // A corner whose ray misses the plane within 300 units adds no point, while the wall
            // calls below read entries 0 to 3, so they need all four hits in order.
            if(Physics.Raycast(ray , out hit , 300 , touch_model.Plane_layer))
            {
                Vector3 point = hit.point;
                screen_point_list.Add(point);
            }
        }
        this.touch_model.Screen_point_list = screen_point_list;//鼠标滑动边界点
        //上
        CraeteWall(screen_point_list[0] , screen_point_list[1] , 0 , -90 , 1);
        //右
        CraeteWall(screen_point_list[1] , screen_point_list[3] , 1 , 90 ,-1);
        //下
        CraeteWall(screen_point_list[3] , screen_point_list[2] , 2 ,-90,0);
        //左
        CraeteWall(screen_point_list[2] , screen_point_list[0] , 3 , 90,-1);

        GameUiController.Instance.HideGameModel();
    }
    /// <summary>
    /// Craetes the wall.
    /// </summary>
    /// <param name="begin_pos">Begin position.</param>
    /// <param name="end_pos">End position.</param>
    /// <param name="index">Index.</param> 
    /// <param name="del_angle">Angle offset.</param>
    /// <param name="angle_coefficient">Angle coefficient.</param>

	private void CraeteWall(Vector3 begin_pos , Vector3 end_pos , int index , float del_angle , int angle_coefficient)
	{
		float x1 = begin_pos.x;
		float z1 = begin_pos.z;
		float x2 = end_pos.x;
		float z2 = end_pos.z;
		float x1_x2 = x2-x1;
		float z1_z2 = z2-z1;
		// The wall centre is the midpoint of its edge at height 4; for the index 2 wall, that z is
		// stored as Bottom_z.
		Vector3 wallPos = new Vector3((x2+x1)/2,4,(z2+z1)/2);
        if (index == 2)
        {
            this.touch_model.Bottom_z = wallPos.z;
        }
		this.touch_view.wall_arr[index].transform.position = wallPos;
        //校准角度
		float angle = Util.CountAngle(x1_x2,z1_z2);
        //镜像的墙修正
		this.touch_view.wall_arr[index].transform.rotation = Quaternion.Euler(0 , angle * angle_coefficient  + del_angle , 0);
		this.touch_view.wall_arr[index].transform.localScale = new Vector3(1.5f , 8 , 80);

		// Walls 1 and 3 have their computed pose overwritten with fixed local values, so only
		// walls 0 and 2 keep the placement derived from the edges.
		if (index == 1)
        {
            //下面右墙
            touch_view.wall_arr[index].transform.localPosition = new Vector3(10.5f, 4, 16.2f);
            touch_view.wall_arr[index].transform.localRotation = Quaternion.Euler(new Vector3(0f, 11f, 0f));
            touch_view.wall_arr[index].transform.localScale = new Vector3(3f, 8f, 80f);
        } 
        else if (index == 3)
        {
            //下面左墙
            touch_view.wall_arr[index].transform.localPosition = new Vector3(-10.5f, 4f, 16.2f);
            touch_view.wall_arr[index].transform.localRotation = Quaternion.Euler(new Vector3(0f, 164f, 0f));
            touch_view.wall_arr[index].transform.localScale = new Vector3(3f, 8f, 80f);
        }
	}

	/// <summary>
	/// Forwards to TouchView, which toggles every wall together.
	/// </summary>
	public void showOrHideWall(bool isShow){
		touch_view.showOrHideWall(isShow);
	}




}
