using System.Collections.Generic;
using UnityEngine;

public class 攻击特效脚本 : MonoBehaviour
{
    public string 归属;
    public string 当前动画名;
    public int 攻击方向;
    public bool 是否停止移动;
    public bool 是否落地;
    public bool 是否飞行物;
    public Animator 特效动画;
    public GameObject 特效底座;
    public bool 特效限位;
    public float 特效限位裕度;
    public int 特殊序号;
    public Character 绑定角色;
    public GameObject[] 通用特效预制体;
    protected virtual void B动画事件(int 触发帧) { }
    protected virtual void Update() { }
    public virtual void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标) { }
    public virtual void 抓取回调(string 回调效果, Character 特效绑定角色, Character 命中目标) { }
    public void 停止移动() { }
    public void 对象池销毁() { }
    public void 播放音效(int 音效序号) { }
    public void 水平移动(float p1, float p2) { }
    public void 特效单次限位(float p1) { }
    public void 特效转阶段(string 动画, int 阶段) { }
    public void 生成抓取框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型, bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作, float 抓取时间, string 破抓标志, float 抓取水平偏移, string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力, float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数, int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调) { }
    public void 生成攻击框(Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型, string 对浮空效果, float 对浮空参数, string 对浮空受击动作, string 对站立效果, float 对站立参数, string 对站立受击动作, string 对躺地效果, float 对躺地参数, string 对躺地受击动作, string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志, string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力, string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度, float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数, int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调) { }
    public void 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小, int 水平方向, string 动画, string 跟随类型, 攻击特效脚本 绑定特效) { }
}
