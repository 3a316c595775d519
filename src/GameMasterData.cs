/*
 * Holds a list of switch entries, each with type, name, code and status strings;
 * GameMasterModel.getSwitcherStatus reads their Code and Status.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMasterData
{
    private List<GameMasterList> data = new List<GameMasterList>();

    public List<GameMasterList> Data { get => data; set => data = value; }
}

public class GameMasterList
{
    /// <summary>
    /// Fields start as empty strings, so an unset entry matches no code.
    /// </summary>
    private string type = "";
    private string name = "";
    private string code = "";
    private string status = "";

    public string Type { get => type; set => type = value; }
    public string Name { get => name; set => name = value; }
    public string Code { get => code; set => code = value; }
    public string Status { get => status; set => status = value; }
}
