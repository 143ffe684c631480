using System;

/// <summary>
/// 忍术擂台词条池（擂台SO里编辑）；代码里没有读取它的成员。
/// </summary>
[Serializable]
public class 擂台词条类
{
}
