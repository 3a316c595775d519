/*
 * Keeps one shared instance that holds the switch list, turns its gameMaster entry into the
 * LocalData.GameMaster flag, and stores the tap counters GameMasterView uses to decide when to
 * show its panel.
 */
using UnityEngine;

public class GameMasterModel : MonoBehaviour
{
    private static readonly GameMasterModel instance = new GameMasterModel();
    public static GameMasterModel Instance
    {
        get
        {
            return instance;
        }
    }

    private GameMasterModel() { }

    private GameMasterData gameMasterData = new GameMasterData();
    public GameMasterData GameMasterData { get => gameMasterData; set => gameMasterData = value; }

    /// <summary>
    /// Scans every entry. One coded "gameMaster" sets the flag true only when Status is exactly
    /// "1", and false for anything else, such as "0" or "". With duplicate entries the last one
    /// wins, and with none the flag is left as it was.
    /// </summary>
    public void getSwitcherStatus()
    {
        for (int i = 0; i < gameMasterData.Data.Count; i++)
        {
            string code = gameMasterData.Data[i].Code;
            switch (code)
            {
                case "gameMaster":
                    GameData.Instance.LocalData.GameMaster = ( gameMasterData.Data [i].Status == "1"? true: false);
                    break;
            }
        }
    }

    /// <summary>
    /// Counts taps on the first button; GameMasterView raises it and sets it back to 0 two seconds
    /// after each tap.
    /// </summary>
    private int game1Count;

    public int Game1Count { get => game1Count; set => game1Count = value; }
    public int Game2Count { get => game2Count; set => game2Count = value; }

    private int game2Count;

    public bool Game1 { get => game1; set => game1 = value; }
    public bool Game2 { get => game2; set => game2 = value; }

    private bool game1 = false;
    private bool game2 = false;

}
