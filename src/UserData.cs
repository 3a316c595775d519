/// <summary>
/// updateUserInfo的同步方式: 1 adds the value to the field; use_boss_id sets the field to it.
/// </summary>
public enum UserData
{
    use_boss_id = 2,//设置出战BOSS
}
