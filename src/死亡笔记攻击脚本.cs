/*
 * Either effect method spawns a 15 by 3 hit box at the target's base through 绑定角色, shakes the
 * screen twice and calls 反色(0.3) on the main camera's RadialBlur. The stronger one tags it "通灵"
 * and raises several values, such as 500 to 800. Both characters must be set first.
 */
using UnityEngine;

public class 死亡笔记攻击脚本 : MonoBehaviour
{
    public Character 绑定角色;
    public Character 命中目标;

    public AudioClip 音效;
    
    
    public void 死亡笔记生效()
    {
        this.绑定角色.生成攻击框(new Vector2(命中目标.底座位置.position.x,命中目标.底座位置.position.y),"不跟随底座", new Vector2(15, 3), "秘卷", this.绑定角色, new[]
        {
            0f, 20f
        }, 0.15f, 500, 2, "秘卷","僵直", 4,"空中受击2", "僵直", 4,"地面受击1", "僵直", 4,"地面受击2", "暂无", 0,"受击动作", "", "急停", 2,
        1, 10, 25, "暂无", 0, 0.1f, 20f, 2f, 0f, "暂无",2,0,"暂无",0,"暂无","暂无");
        战斗通用事件.Instance.屏幕抖动("",2);
        战斗通用事件.Instance.屏幕抖动("",2);
        Camera.main.GetComponent<RadialBlur>().反色(0.3f);
    }
    
    public void 死亡笔记生效强化()
    {
        this.绑定角色.生成攻击框(new Vector2(命中目标.底座位置.position.x,命中目标.底座位置.position.y),"不跟随底座", new Vector2(15, 3), "通灵", this.绑定角色, new[]
        {
            0f, 20f
        }, 0.2f, 800, 2, "通灵","僵直", 4.5f,"空中受击2", "僵直", 4.5f,"地面受击1", "僵直", 4.5f,"地面受击2", "暂无", 0,"受击动作", "", "急停", 2,
        1, 10, 25, "暂无", 0, 0.1f, 20f, 2.5f, 0f, "暂无",2,0,"暂无",0,"暂无","暂无");
        战斗通用事件.Instance.屏幕抖动("",2);
        战斗通用事件.Instance.屏幕抖动("",2);
        Camera.main.GetComponent<RadialBlur>().反色(0.3f);
    }

    /// <summary>
    /// Plays the assigned clip through the shared 秘卷通灵功能 instance with a second argument of 1.
    /// </summary>
    public void 播放音效()
    {
        秘卷通灵功能.Instance.播放音效(this.音效,1);
    }
    
    
    
}
