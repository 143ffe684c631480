using UnityEngine;

public partial class 战斗通用事件 : MonoBehaviour
{
    void 战斗初始化in对战() { }
    void 战斗初始化in强者挑战() { }
    void 战斗初始化in忍术擂台() { }
    void 战斗初始化in无尽试炼() { }
    public void 战斗结束() { }
}
