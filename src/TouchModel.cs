using System.Collections.Generic;
using UnityEngine;
using WobbrockLib;

/// <summary>
/// 滑动射线触发平面层
/// </summary>
public class TouchModel {
    /// <summary>
    /// The single shared instance holds the ink state, the screen edge points and the current
    /// stroke.
    /// </summary>
    private static readonly TouchModel instance = new TouchModel();
    public static TouchModel Instance
    {
        get
        {
            return instance;
        }
    }

    private TouchView touch_view;
    int plane_layer;//滑动层
    float draw_length;//墨水长度
    Vector3 last_touch_pos;//上一个触摸点
    //墨水量
    float ink_amout;//累计墨水量
    float up_amout;//回墨量
    float max_amout;//最大墨水量

    /// <summary>
    /// Filled by TouchController.getScreenBorder in this order: (0,0), (width,0), (0,95% height),
    /// (width,95% height). There is one entry per ray that hit.
    /// </summary>
    List<Vector3> screen_point_list = new List<Vector3>();//画布触摸点边界

    //滑动结果
    private List<TimePointF> _points = new List<TimePointF>(256);
    private List<Vector3> create_pos_list = new List<Vector3>(256);//滑动结果
    private List<Vector2> input_pos_list = new List<Vector2>(256);//input滑动结果
    float bottom_z;
    
    private TouchModel(){
        
    }

    public void OnSetUp(TouchView touch_view){
        this.touch_view = touch_view;
    }

	/// <summary>
	/// Example with Ink_lv 10 and Adapte_len 1: max = (1.5 + 8) * 100 = 950 and refill = 11.5 + 12
	/// = 23.5. The tank starts full.
	/// </summary>
	public void InitInkDate(){
		int ink_lv = GameData.Instance.PlayerData.Ink_lv;//墨水等级
        max_amout = (0.15f * ink_lv + 8 ) * 100 * GameData.Instance.Adapte_len;//最大墨水量
        draw_length = max_amout * 1f;//当前墨水量
        up_amout = (1.15f * ink_lv + 12 )  * GameData.Instance.Adapte_len;//回墨量
	}

	public int Plane_layer{
		get
		{
			return this.plane_layer;
		}
        set{
            this.plane_layer = value;
        }
	}


    /// <summary>
    /// Gets or sets the length of the draw.
    /// </summary>
    /// <value>The length of the draw.</value>
	public float Draw_length{
		get{
			return this.draw_length;
		}
		set{
            // Negative values clamp to 0, so ink never drops below empty.
            value = value < 0 ? 0 : value;
            this.draw_length = value;
		}
	}

    /// <summary>
    /// Gets or sets the last touch pos.
    /// </summary>
    /// <value>The last touch pos.</value>
    public Vector3 Last_touch_pos
    {
        get
        {
            return last_touch_pos;
        }

        set
        {
            last_touch_pos = value;
        }
    }

    /// <summary>
    /// Gets or sets the ink_amout.
    /// </summary>
    /// <value>The ink_amout.</value>
    public float Ink_amout
    {
        get
        {
            return ink_amout;
        }

        set
        {
            ink_amout = value;
        }
    }

    /// <summary>
    /// Gets or sets the up_amout.
    /// </summary>
    /// <value>The up_amout.</value>
    public float Up_amout
    {
        get
        {
            return up_amout;
        }

        set
        {
            up_amout = value;
        }
    }
        /// <summary>
    /// Gets or sets the max_amout.
    /// </summary>
    /// <value>The max_amout.</value>
    public float Max_amout
    {
        get
        {
            return max_amout;
        }

        set
        {
            max_amout = value;
        }
    }

    /// <summary>
    /// Gets or sets the screen_point_list.
    /// </summary>
    /// <value>The screen_point_list.</value>
    public List<Vector3> Screen_point_list
    {
        get
        {
            return screen_point_list;
        }

        set
        {
            screen_point_list = value;
        }
    }
    /// <summary>
    /// Gets or sets the points.
    /// </summary>
    /// <value>The points.</value>
    public List<TimePointF> Points
    {
        get
        {
            return _points;
        }

        set
        {
            _points = value;
        }
    }

    public List<Vector3> Create_pos_list
    {
        get
        {
            return create_pos_list;
        }

        set
        {
            create_pos_list = value;
        }
    }
    public float Bottom_z
    {
        get
        {
            return bottom_z;
        }

        set
        {
            bottom_z = value;
        }
    }

    public List<Vector2> Input_pos_list
    {
        get
        {
            return input_pos_list;
        }

        set
        {
            input_pos_list = value;
        }
    }
}
