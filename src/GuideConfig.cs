/// <summary>
/// Holds the settings for one tutorial step as GuideView reads them. These are the description
/// sprite index and position, the id of the following step, the arrow animation index, and an arrow
/// and a highlight frame built from the constructor's flat argument list. GuideView treats -1 in
/// des_index, anim_index, arrow.alpha or frame.alpha as hiding that element.
/// </summary>
public class GuideConfig
{
    public int id;
    public int des_index;
    public float des_img_x;
    public float des_img_y;
    /// <summary>
    /// A nextid of 0 makes GuideView hide the guide after this step.
    /// </summary>
    public int nextid;
    public int anim_index;
    public ArrowConfig arrow;
    public FrameConfig frame;

    public GuideConfig(int _id, int _des_index, float _des_img_x, float _des_img_y,int _next_id, float _arrow_alpha, float _arrow_x, float _arrow_y,
                       float _arrow_angle, int _anim_index, float _frame_alpha, float _frame_x, float _frame_y, float _frame_width, float _frame_height)
    {
        id = _id;
        des_index = _des_index;
        des_img_x = _des_img_x;
        des_img_y = _des_img_y;
        nextid = _next_id;
        anim_index = _anim_index;
        arrow = new ArrowConfig(_arrow_alpha, _arrow_x, _arrow_y, _arrow_angle);
        frame = new FrameConfig(_frame_alpha, _frame_x, _frame_y, _frame_width, _frame_height);
    }
}

public class ArrowConfig
{
    public float alpha;
    public float x;
    public float y;
    public float angle;
    /// <summary>
    /// The constructor never sets this, so it stays 0; GuideView plays the animation from
    /// GuideConfig.anim_index instead.
    /// </summary>
    public int anim_index;

    public ArrowConfig(float _alpha, float _x, float _y, float _angle)
    {
        alpha = _alpha;
        x = _x;
        y = _y;
        angle = _angle;
    }
}

public class FrameConfig
{
    public float alpha;
    public float x;
    public float y;
    public float width;
    public float height;

    public FrameConfig(float _alpha, float _x, float _y, float _width, float _height)
    {
        alpha = _alpha;
        x = _x;
        y = _y;
        width = _width;
        height = _height;
    }
}
