/*
 * A single shared instance holds how many tutorials to build and their captions.
 */
using UnityEngine;
using UnityEngine.Video;

public class WinTeachModel
{
    static readonly WinTeachModel instance = new WinTeachModel();
    private WinTeachModel() { }
    public static WinTeachModel Instance
    {
        get
        {
            return instance;
        }
    }
    private int _teachCount = 6;
    public int teachCount { get => _teachCount; set => _teachCount = value; }
    /// <summary>
    /// Index i captions video clip i, so this needs at least teachCount entries.
    /// </summary>
    private string[] _titleArray = new string[] { "放置勇士", "放置投矛兵", "放置人马", "放置巨人", "放置永恒", "放置毁灭" };
    public string[] TitleArray { get => _titleArray; set => _titleArray = value; }
}
