using System;

/// <summary>
/// 抽奖池（抽奖池SO里编辑）；代码里没有读取它的成员。
/// </summary>
[Serializable]
public class 抽奖池类
{
}
