/// <summary>人机难度，从低到高（比较时用 >=）</summary>
public enum E_人机难度
{
    简单,
    一般,
    困难,
    极难,
    超凡
}
