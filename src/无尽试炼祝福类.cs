using System;

/// <summary>
/// 无尽试炼祝福选项（无尽试炼祝福SO里编辑）；代码里没有读取它的成员。
/// </summary>
[Serializable]
public class 无尽试炼祝福类
{
}
