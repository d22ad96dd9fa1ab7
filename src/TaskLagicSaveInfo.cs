using UnityEngine;

/// <summary>
/// Plain data holder with public fields and defaults of zero; each field is a per-run count checked
/// against quest targets.
/// </summary>
public class TaskLagicSaveInfo
{
    /// <summary>
    /// Best score record, kept apart from the per-run counts below.
    /// </summary>
    public int pEndPoint;//最高记录
    //玩家在一局游戏中的状态
    public int KillMasterNum;//击杀大Boss的数量
    public int SingleJumprNum;//踩蘑菇的数量

    public int MultJumprNum;//踩蘑菇跳蘑菇 多级跳的统计

    public int MagnetUseNum;//吸铁石的使用数量

    public int HugeUseNum;//大蘑菇的吃到的数量 吃道几个就加1

    public int FlyUseNum;//飞机道具使用数量

    public int KillObstacle;//使用绝影的情况下所撞击的障碍物数量

    public int BoundCount;//筑起障碍物的防御 防御的总数

    public int GoldStarNum;//吃到的金色五角星宝石数量

    public int SilverStarNum;//吃到的银色五角星宝石数量

    public int CopperStarNum;//吃到的铜色的五角星数量

}
