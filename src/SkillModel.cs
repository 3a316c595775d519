using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能模型
/// </summary>

public class SkillModel
{
    private float vortex_now;
    private float vortex_reply;
    private float meteorite_now;
    private float meteorite_reply;
    private bool vortex_is_use;
    private bool meteorite_is_use;
    private Vector3 vortex_create_pos;
    private Vector3 meteorite_create_pos;
    private float vortex_del_dis;
    private Vector3 vortex_end_pos;


    /// <summary>
    /// The private constructor and the static instance make this one shared model. Reach it through
    /// SkillModel.Instance.
    /// </summary>
    private SkillModel(){}

    private static readonly SkillModel instance = new SkillModel();
    public static SkillModel Instance{
        get{
            return instance;
        }
    }

    /// <summary>
    /// Reads TouchModel.Screen_point_list, so this must run after TouchController.getScreenBorder
    /// has filled it. With fewer than four corner hits, the indexing throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void InitData(){
        List<Vector3> screen_point_list =  TouchModel.Instance.Screen_point_list;
        // Corner 2 is the plane hit under screen point (0, 95% of height).
        this.Vortex_end_pos = screen_point_list[2];
        // This is the world x distance between the two corners at 95% height. For example, hits at
        // x = -10 and x = 10 give 20.
        this.Vortex_del_dis = screen_point_list[3].x - screen_point_list[2].x;
    }
    /// <summary>
    /// Resets both progress values to zero and clears both in-use flags. The reply rates are only
    /// set here, so they stay 0 until this runs.
    /// </summary>
    public void BeginData(){
        this.vortex_now = 0;
        this.vortex_reply = 0.025f;
        this.meteorite_now = 0;
        this.meteorite_reply = 0.01f;
        this.Vortex_is_use = false;
        this.Meteorite_is_use = false;
    }
    /// <summary>
    /// Gets or sets the vortex_now.
    /// </summary>
    /// <value>The vortex_now.</value>
    public float Vortex_now
    {
        get
        {
            return vortex_now;
        }
        set
        {
            vortex_now = value;
        }
    }
    /// <summary>
    /// Gets or sets the vortex_reply.
    /// </summary>
    /// <value>The vortex_reply.</value>
    public float Vortex_reply
    {
        get
        {
            return vortex_reply;
        }
        set
        {
            vortex_reply = value;
        }
    }
    /// <summary>
    /// Gets or sets the meteorite_now.
    /// </summary>
    /// <value>The meteorite_now.</value>
    public float Meteorite_now
    {
        get
        {
            return meteorite_now;
        }
        set
        {
            meteorite_now = value;
        }
    }
    /// <summary>
    /// Gets or sets the meteorite_reply.
    /// </summary>
    /// <value>The meteorite_reply.</value>
    public float Meteorite_reply
    {
        get
        {
            return meteorite_reply;
        }
        set
        {
            meteorite_reply = value;
        }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="T:SkillModel"/> vortex_is_use.
    /// </summary>
    /// <value><c>true</c> if vortex_is_use; otherwise, <c>false</c>.</value>
	public bool Vortex_is_use
    {
        get
        {
            return vortex_is_use;
        }
        set
        {
            vortex_is_use = value;
        }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="T:SkillModel"/> meteorite_is_use.
    /// </summary>
    /// <value><c>true</c> if meteorite_is_use; otherwise, <c>false</c>.</value>
	public bool Meteorite_is_use
    {
        get
        {
            return meteorite_is_use;
        }
        set
        {
            meteorite_is_use = value;
        }
    }
	public Vector3 Meteorite_create_pos
    {
        get
        {
            return meteorite_create_pos;
        }

        set
        {
            meteorite_create_pos = value;
        }
    }

	public Vector3 Vortex_create_pos
    {
        get
        {
            return vortex_create_pos;
        }

        set
        {
            vortex_create_pos = value;
        }
    }

    public float Vortex_del_dis
    {
        get
        {
            return vortex_del_dis;
        }

        set
        {
            vortex_del_dis = value;
        }
    }

    public Vector3 Vortex_end_pos
    {
        get
        {
            return vortex_end_pos;
        }

        set
        {
            vortex_end_pos = value;
        }
    }
}
