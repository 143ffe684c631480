using UnityEngine;

public class MyTools
{
    public static int 生成随机数(int 最小值,int 最大值)
    {
        // The int overload of Random.Range excludes its max, so adding 1 makes 最大值 reachable: (1, 3)
        // gives 1, 2 or 3.
        return UnityEngine.Random.Range(最小值, 最大值+1);

    }

    public static float 生成随机小数(float 最小值, float 最大值)
    {
        // The float overload already includes its max, so no 1 is added: (0, 1) gives values from
        // 0 to 1.
        return UnityEngine.Random.Range(最小值, 最大值);

    }

    /// <summary>
    /// 64
    /// </summary>
    public const int 白绝序号常量 = 64;

    /// <summary>
    /// 64
    /// </summary>
    public static int 白绝序号 = 64;

    /// <summary>
    /// 65
    /// </summary>
    public static int 红绝序号 = 65;

    /// <summary>
    /// 66
    /// </summary>
    public static int 武士序号 = 66;


    /// <summary>
    /// 67
    /// </summary>
  
    public static int 小十尾序号 = 67;

    /// <summary>
    /// 68
    /// </summary>
    public static int 暗部序号 = 68;

    /// <summary>
    /// 69
    /// </summary>
    public static int 岩队序号 = 69;

    /// <summary>
    /// 70
    /// </summary>
    public static int 魔像序号 = 70;

    /// <summary>
    /// 71
    /// </summary>
    public static int 须佐序号 = 71;

    #region 特殊角色定义

    /// <summary>
    /// 51
    /// </summary>
    public const int 呆毛序号常量 = 51;




    /// <summary>
    /// 3
    /// </summary>
    public const int 六道佩恩序号常量 = 3;

    /// <summary>
    /// 23通用秘卷的序号。不要改序号
    /// </summary>
    public const int 通用秘卷常量   = 23;


    /// <summary>
    /// 28乱入秘卷的序号。不要改序号
    /// </summary>
    public const int 乱入秘卷常量   = 28;


    /// <summary>
    /// 16通用通灵的序号。不要改序号
    /// </summary>
    public const int 通用通灵常量 = 16;

    /// <summary>
    /// 36乱入通灵的序号。不要改序号
    /// </summary>
    public const int 乱入通灵常量 = 36;
    #endregion

}
