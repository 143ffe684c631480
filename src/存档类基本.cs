/*
 * A serializable snapshot of the persistent part of 全局管理脚本, turned into JSON by JsonUtility.
 * 存档读档脚本.对拷 walks this type's public fields and copies each one by name. Every field here must
 * therefore exist on 全局管理脚本 with the same name and type, while fields that exist only there are
 * not saved. Defaults here do not affect loading, because the object is first filled from 全局管理脚本.
 */
using System;

/// <summary>
/// "基本"存档：金币、积分、设置和解锁。字段与全局管理脚本同名，存档读档脚本按名字对拷。
/// </summary>
[Serializable]
public class 存档类基本
{
    //金币积分
    public int 金币数量;
    public int 当前积分;

    //设置
    public float 背景音量;
    public float 音效音量;
    public string 设备显示类型;
    public int 摇杆模式;
    public bool 是否屏幕抖动;
    public bool 是否动态模糊;
    public bool 是否关闭奥义图;
    public bool 是否显示角色状态;

    //解锁
    public bool 是否解锁sans;
    public bool 是否解锁一式;
    public bool 是否解锁五条;
    public bool 是否解锁亚古兽;
    public bool 是否解锁仙自;
    public bool 是否解锁假斑;
    public bool 是否解锁六道集结;
    public bool 是否解锁创立斑;
    public bool 是否解锁创立柱间;
    public bool 是否解锁剑风包;
    public bool 是否解锁千手柱间;
    public bool 是否解锁卡提;
    public bool 是否解锁叉子;
    public bool 是否解锁双刀一护;
    public bool 是否解锁夜神月;
    public bool 是否解锁奶蛙;
    public bool 是否解锁小南;
    public bool 是否解锁带土;
    public bool 是否解锁幻影剑;
    public bool 是否解锁忍战李;
    public bool 是否解锁我爱罗;
    public bool 是否解锁承太郎迪奥;
    public bool 是否解锁新春木龙;
    public bool 是否解锁新春熊猫;
    public bool 是否解锁有马金木;
    public bool 是否解锁波奇;
    public bool 是否解锁玛修呆毛;
    public bool 是否解锁皮卡丘;
    public bool 是否解锁紫狗;
    public bool 是否解锁织姬;
    public bool 是否解锁绯流琥;
    public bool 是否解锁舍人;
    public bool 是否解锁艾斯龙炮;
    public bool 是否解锁花火;
    public bool 是否解锁虚白;
    public bool 是否解锁解斑;
    public bool 是否解锁谱尼;
    public bool 是否解锁贝利亚;
    public bool 是否解锁赛迦;
    public bool 是否解锁赤瞳;
    public bool 是否解锁迪达拉;
    public bool 是否解锁通哥;
    public bool 是否解锁队长;
    public bool 是否解锁青水;
    public bool 是否解锁骨王黑山羊;
    public bool 是否解锁黑呆;
    public bool 是否解锁黑有马;
    public bool 是否解锁龙卷饿狼;
    public bool 解锁巅峰九鸣;
    public bool 解锁巅峰骨架;
}
