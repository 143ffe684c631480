/*
 * Runs one 青水 effect object from animation events keyed by the current animation name and trigger
 * frame, spawning attack and grab boxes, effects, sounds, screen shakes and kunai, and moving the
 * bound character. The 普攻插标 branches give a child to 子物体竖直位移, then Update slides that child each
 * frame and, once it drops below this object, fires a landing attack clamped to the map edges. Hit
 * and grab callbacks go back to the 青水 character, and the 奥义 frames read the grab result and the
 * shared 轮换序号 counter to swap sprites.
 */
using FishNet.Object;
using GameKit.Utilities.Types;
using UnityEngine;

public class 青水技能 : 攻击特效脚本
{
    /// <summary>
    /// Read only in the 消失 branch, which removes this object from its 技能苦无 and 普攻苦无 lists, so it
    /// must be assigned before that frame fires.
    /// </summary>
    public 青水 青水;
    /// <summary>
    /// These three fields are written together by 子物体竖直位移 and read by Update; 是否上升 is cleared once
    /// the child lands.
    /// </summary>
    public bool 是否上升;
    public GameObject 上升子物体;
    public float 上升速度;

    /// <summary>
    /// 奥义视角 gets the black-and-white effect at 奥义 frame 5, is shown at frame 9 only after a
    /// successful grab, and is hidden at frame 10; 奥义是否抓取成功 is reset at frame 0 and set only by
    /// 抓取回调.
    /// </summary>
    public Camera 奥义视角; public bool 奥义是否抓取成功;
    /// <summary>
    /// Written by 抓取回调 and copied into 需设置敌方sp at 奥义 frame 6; nothing here clears it, so it keeps
    /// the sprite from the last successful grab.
    /// </summary>
    private Sprite 敌方sp;
    /// <summary>
    /// 奥义 frame 7 reads indexes 0 to 5, so at least six entries are needed.
    /// </summary>
    public Sprite[] 遮罩sp;
    public SpriteMask 遮罩;
    /// <summary>
    /// 奥义 frame 6 writes indexes 0 to 2, so at least three entries are needed; frame 0 sets every
    /// entry's sprite to null.
    /// </summary>
    public SpriteRenderer[] 需设置敌方sp;
    /// <summary>
    /// Shared by 奥义 frames 6 and 7, which wrap it at different limits, and reset to 0 at frames 0
    /// and 4.
    /// </summary>
    int 轮换序号;

    /// <summary>
    /// n picks a child of this object's fourth child, so it must be a valid index there; the flash
    /// stays where it spawns.
    /// </summary>
    public void 闪光(int n)
    {
        生成纯特效(通用特效预制体[0], transform.GetChild(3).GetChild(n).position, new Vector2(1, 1), 攻击方向, "闪光1", "不跟随", this);
    }

    private void Update()
    {
        // The child only moves while it is still above this object; if it already starts at or
        // below, nothing happens and 是否上升 stays true.
        if (上升子物体 != null && 上升子物体.transform.position.y > transform.position.y && 是否上升)
        {
            // X is pinned to this object and y changes by deltaTime times speed; with the -50
            // speed the 普攻插标 branches pass and a 0.02 s frame, the child drops 1 unit per frame.
            上升子物体.transform.position = new Vector2(transform.position.x, 上升子物体.transform.position.y + Time.deltaTime * 上升速度);
            // Landing is detected right after this frame's move, so the landing attack fires on
            // the frame the child passes below this object.
            if (上升子物体.transform.position.y < transform.position.y)
            {
                上升子物体.SetActive(false);
                停止移动();
                是否上升 = false;
                // Destroy is deferred until the end of the frame, so childCount and the child
                // indexes stay stable while this loop runs.
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponentInChildren<攻击框>() && transform.GetChild(i).GetComponentInChildren<攻击框>().说明 == "删除")//删除子对象
                    {
                        Destroy(transform.GetChild(i).gameObject);
                    }
                }

                战斗通用事件.Instance.屏幕抖动("", 2);
                // Each axis is clamped into the map bounds; with 地图x轴边缘 {-20, 20}, a base x of 25
                // becomes 20 and a y inside the bounds is kept.
                Vector2 中心点v2 = 特效底座.transform.position;
                中心点v2.x = Mathf.Max(中心点v2.x, 战斗通用事件.Instance.地图x轴边缘[0]);
                中心点v2.x = Mathf.Min(中心点v2.x, 战斗通用事件.Instance.地图x轴边缘[1]);
                中心点v2.y = Mathf.Max(中心点v2.y, 战斗通用事件.Instance.地图y轴边缘[0]);
                中心点v2.y = Mathf.Min(中心点v2.y, 战斗通用事件.Instance.地图y轴边缘[1]);
                生成攻击框(new Vector2(中心点v2.x, 中心点v2.y), "no跟随", new Vector2(6.5f, 2.2f), "普攻", 绑定角色, this, new float[] { 0, 3 }, 0.2f, 80, 0, "普攻", "击飞", 10, "空中受击2", "击飞", 10, "空中受击2", "击飞", 14, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 5, 8, "暂无", 0, 0, 0, 0, 0, "暂无", 2, 1, "自定义", 0, "", "飞雷神");

                播放音效(0);
                // The kunai spawns at this object's position, not at the clamped point.
                if (绑定角色.GetComponent<青水>())
                {
                    绑定角色.GetComponent<青水>().普攻生成苦无(new Vector3(transform.position.x, transform.position.y, 0));
                }
            }
        }
        // The base Update runs every frame whether or not a child is moving.
        base.Update();
    }
    /// <summary>
    /// Only stores state for Update; the move itself happens there, one step per frame.
    /// </summary>
    void 子物体竖直位移(GameObject 子物体, float 速度)
    {
        是否上升 = true;
        上升子物体 = 子物体;
        上升速度 = 速度;
    }
    protected override void B动画事件(int 触发帧)
    {
        // These negative-frame checks run before, and apart from, the animation-name chain below.
        if (触发帧 == -4)//闪烁坐标1
        {
            生成纯特效(通用特效预制体[0], transform.GetChild(2).GetChild(0).position, new Vector2(1, 1), 攻击方向, "闪光1", "不跟随", this);

            // Only x is moved to the marker; the character keeps its current y.
            绑定角色.底座位置.position = new Vector2(transform.GetChild(2).GetChild(4).position.x, 绑定角色.底座位置.position.y);
        }
        else if (触发帧 == -5)//闪烁坐标2
        {
             生成纯特效(通用特效预制体[0], transform.GetChild(2).GetChild(1).position, new Vector2(1, 1), 攻击方向, "闪光1", "不跟随", this);

            绑定角色.底座位置.position = new Vector2(transform.GetChild(2).GetChild(5).position.x, 绑定角色.底座位置.position.y);
        }
        else if (触发帧 == -6)//闪烁坐标3
        {
            生成纯特效(通用特效预制体[0], transform.GetChild(2).GetChild(2).position, new Vector2(1, 1), 攻击方向, "闪光1", "不跟随", this);

            绑定角色.底座位置.position = new Vector2(transform.GetChild(2).GetChild(6).position.x, 绑定角色.底座位置.position.y);
        }
        else if (触发帧 == -7)
        {
            // Unlike the three frames above, this sets both x and y from the marker.
            绑定角色.底座位置.position = transform.GetChild(2).GetChild(7).position;
        }
        //消失
        if (当前动画名 == "消失")
        {
            if (触发帧 == 0)
            {
                // This object is taken out of both kunai lists before it goes back to the pool.
                if (青水.技能苦无.Count != 0)//苦无
                {
                    for (int i = 0; i < 青水.技能苦无.Count; i++)
                    {
                        if (青水.技能苦无[i] == gameObject)
                        {
                            青水.技能苦无.RemoveAt(i);
                        }
                    }
                }
                if (青水.普攻苦无.Count != 0)//苦无
                {
                    for (int i = 0; i < 青水.普攻苦无.Count; i++)
                    {
                        if (青水.普攻苦无[i] == gameObject)
                        {
                            青水.普攻苦无.RemoveAt(i);
                        }
                    }
                }
                对象池销毁();
            }
        }

        //普攻1插标
        else if (当前动画名 == "普攻插标1")
        {
            if (触发帧 == 0)
            {
                // Starts a horizontal move and lowers the first child at speed -50, which Update
                // then moves until it lands.
                水平移动(100, 25);
                子物体竖直位移(transform.GetChild(0).gameObject, -50);

                // Passes "删除", the same text Update checks on 攻击框.说明 when choosing which children
                // to destroy on landing.
                生成攻击框(new Vector2(特效底座.transform.position.x +0 * 攻击方向, 特效底座.transform.position.y), "跟随底座",  new Vector2(12f, 2.2f), "删除", 绑定角色, this, new float[] { 0, 11 }, 0.3f, 10, 0, "普攻", "击飞", -15, "空中受击1","僵直",1, "地面受击1", "暂无", -3, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 25, 16, "暂无", 1 * 攻击方向, 0.1f, 50, 0, 0, "单次", 1, 0,"自定义",0 ,"", "飞雷神");
            }
        }
        //普攻2插标
        else if (当前动画名 == "普攻插标2")
        {
            if (触发帧 == 0)
            {
                // Same as 普攻插标1 apart from a different second 水平移动 argument, the second child
                // being lowered, and a 6-wide box instead of 12.
                水平移动(100, 76);
                子物体竖直位移(transform.GetChild(1).gameObject, -50);
                

                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(6f, 2.2f), "删除", 绑定角色, this, new float[] { 0, 11 }, 0.3f, 10, 0, "普攻", "击飞", -15, "空中受击1", "僵直", 1, "地面受击1", "暂无", -3, "空中受击1", "暂无",   0, "受击动作", "", "水平击退",
    0, 1, 25, 16, "暂无", 1 * 攻击方向, 0.1f, 50, 0.1f, 0, "单次", 1, 0, "自定义", 0, "", "飞雷神");
            }
        }

        else if (当前动画名 == "技能取消插标")
        {

            if (触发帧 == 0)
            {
                播放音效(0);
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(24f, 2.8f), "一技能", 绑定角色, this, new float[] { 0, 6 }, 0.3f, 250, 1, "一技能", "击飞", 13, "空中受击2", "击飞", 16, "空中受击2", "击飞", 16, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 5, 3, "暂无", 6 * 攻击方向, 0.1f, 50, 0.2f, 0, "暂无", 3, 100, "自定义", 1, "闪白", "飞雷神");
                // Three kunai spread in front, mirrored by 攻击方向; with 攻击方向 = -1 and this object at
                // x = 0 they land at x = -11, -5 and -17.
                绑定角色.GetComponent<青水>().技能生成苦无(new Vector3(transform.position.x + 11 * 攻击方向, transform.position.y + 1.8f));
                绑定角色.GetComponent<青水>().技能生成苦无(new Vector3(transform.position.x + 5 * 攻击方向, transform.position.y - 1.4f));
                绑定角色.GetComponent<青水>().技能生成苦无(new Vector3(transform.position.x + 17 * 攻击方向, transform.position.y));
            }
        }
        else if (当前动画名 == "4a")
        {

            if (触发帧 == 0)
            {
                // 4a and 5a both strike twice: a first hit at frame 0 and a heavier, farther hit
                // with screen shake at frame 1.
                播放音效(1);
                生成攻击框(new Vector2(特效底座.transform.position.x + 4.5f * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(18f, 2f), "普攻", 绑定角色, this, new float[] { 0, 11 }, 0.2f, 50, 0, "普攻", "击飞", 3, "空中受击2", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 20, 2, "暂无", 5 * 攻击方向, 0.1f, 25, 0, 0, "暂无", 2, 11, "自定义", 1, "", "飞雷神");
            }
            else if (触发帧 == 1)//4a
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 8.5f * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(18f, 2f), "普攻", 绑定角色, this, new float[] { 0, 8 }, 0.3f, 140, 0, "普攻", "击飞", 8, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 15, 8, "暂无", 2 * 攻击方向, 0.1f, 50, 0.1f, 0, "暂无", 3, 12, "自定义", 1, "闪白", "飞雷神");
            }
        }
        else if (当前动画名 == "5a")
        {
            if (触发帧 == 0)
            {
                播放音效(2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 5 * 攻击方向, 特效底座.transform.position.y), "no跟随底座",
                    new Vector2(18f, 2f), "普攻", 绑定角色, this, new float[] { 0, 11 }, 0.2f, 50, 0, "普攻", "击飞", 3, "空中受击2", "击飞", 16, "空中受击2", "击飞", 16, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 15, 12, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 2, 11, "自定义", 1, "", "飞雷神");
            }
            else if (触发帧 == 1)//5a
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座",
                    new Vector2(22f, 2f), "普攻", 绑定角色, this, new float[] { 0, 8 }, 0.3f, 140, 0, "普攻", "击飞", 14, "空中受击1", "击飞", 17, "空中受击1", "击飞", 17, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    0, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0.15f, 0, "暂无", 3, 12, "自定义", 1, "闪白", "飞雷神");
            }
        }

        else if (当前动画名 == "防反成功标")
        {
            if (触发帧 == 0)
            {
                播放音效(1);
                // Both 防反 branches play sound 1 and start a horizontal move; only the 水平移动
                // arguments differ.
                水平移动(5, 70);
            }
        }
        else if (当前动画名 == "防反成功一技能标")
        {
            if (触发帧 == 0)
            {
                播放音效(1);
                水平移动(11, 20);
            }
        }
        else if (当前动画名 == "防反螺旋丸")
        {
            if (触发帧 == 1)
            {
                // 防反螺旋丸 hits twice with base-following boxes; the second hit at frame 2 also calls
                // 关闭滤镜 on the 青水 character.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 4f), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.15f, 120, 1, "二技能", "浮空", 3, "空中受击1", "击飞", 6, "空中受击1", "击飞", 6, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 6, 8, "水平吸附", 0 * 攻击方向, 0.1f, 10, 0, 0, "暂无", 1, 15, "打击", 1, "暂无", "暂无");
                战斗通用事件.Instance.屏幕抖动("", 3);
            }
            else if (触发帧 == 2)
            {
                播放音效(3);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(22, 4f), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.15f, 300, 1, "二技能", "击飞", 10, "空中受击2", "击飞", 10, "空中受击2", "击飞", 10, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 6, 8, "水平吸附",  -6 * 攻击方向, 0.1f, 20, 0.2f, 0, "暂无", 2, 16, "打击", 1, "闪蓝", "暂无");
                战斗通用事件.Instance.屏幕抖动("", 3);
                绑定角色.GetComponent<青水>().关闭滤镜();
            }
        }
        //二技能
        else if (当前动画名 == "青水螺旋丸爆炸")
        {
            if (触发帧 == 0)
            {
                播放音效(0);
                战斗通用事件.Instance.屏幕抖动("", 3); 生成攻击框(new Vector2(特效底座.transform.position.x + 3.08f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(13f, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 7f }, 0.2f, 300, 1, "二技能", "击飞", 16, "空中受击2", "击飞", 16, "空中受击2", "击飞", 16, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    0, 0, 0f, 0f, "暂无", 0, 0, 0f, 0.2f, 0, "暂无", 3, 0, "打击", 2, "闪蓝", "暂无");
            }
        }

        //三技能
        else if (当前动画名 == "盖帽螺旋丸爆炸")
        {
            if (触发帧 == 0)
            {
                播放音效(1);
                战斗通用事件.Instance.屏幕抖动("", 3);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(16, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 10 }, 0.2f, 300, 1, "二技能", "击飞", 18, "空中受击2", "击飞", 18, "空中受击2", "击飞", 18, "空中受击2", "", 0, "空中受击1", "", "水平击退",
   0, 0, 0, 0, "暂无", 0, 0, 0, 0.2f, 0, "暂无", 3, 1, "打击", 4, "闪蓝", "暂无");
            }
        }

        //4技能
        else if (当前动画名 == "飞雷神(new)")
        {
            if (触发帧 == 0)
            {
                播放音效(4);
                战斗通用事件.Instance.屏幕抖动("", 3);
                // 飞雷神(new) frame 0 spawns a non-following box ahead of the base; frame 1 adds a
                // far box and a base-following box; frame 2 ends with a far box.
                生成攻击框(new Vector2(特效底座.transform.position.x + 6.5f * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(24, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 12.5f }, 0.3f, 50, 1, "一技能", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "暂无", 0, "", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 23, 10, "水平吸附", 4 * 攻击方向, 0.2f, 25, 0, 0, "暂无", 2, 11, "斩击", 1, "", "飞雷神");
            }
            else if (触发帧 == 1)
            {
                播放音效(5);
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(22, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 10 }, 0.2f, 50, 1, "一技能", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "暂无", 15, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 100, "斩击", 1, "闪白", "飞雷神");
                生成攻击框(new Vector2(特效底座.transform.position.x + 10.7f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(26, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 50, 1, "一技能", "浮空", 6, "空中受击1", "浮空", 6, "空中受击1", "暂无", 6, "空中受击1", "", 0, "空中受击1", "", "水平击退",
    0, 0, 0, 0, "水平吸附", 2.54f * 攻击方向, 0.3f, 9f, 0, 0, "暂无", 2, 2, "斩击", 4, "暂无", "飞雷神");
            }
            else if (触发帧 == 2)
            {
                播放音效(1);
                战斗通用事件.Instance.屏幕抖动("", 3);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(22, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 150, 1, "一技能", "浮空", 5, "空中受击2", "浮空", 5, "空中受击2", "浮空", 5, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 25, 20, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 3, "自定义", 1, "闪白", "飞雷神");
            }
        }

        //奥义
        else if (当前动画名 == "奥义")
        {
            if (触发帧 == 0)
            {
                播放音效(4);
                // Frame 0 resets the 奥义 state: the counter, the enemy sprite slots and the grab
                // flag, so a new 奥义 does not show the last one's result.
                轮换序号 = 0;
                for (int i = 0; i < 需设置敌方sp.Length; i++)
                {
                    需设置敌方sp[i].sprite = null;
                }
                奥义是否抓取成功=false;
                战斗通用事件.Instance.屏幕抖动("", 3);
                生成攻击框(new Vector2(特效底座.transform.position.x + 8 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(27, 4f), "奥义", 绑定角色, this, new float[] { 0, 12.5f }, 0.2f, 80, 1, "奥义", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击2", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 23, 10, "水平吸附", 4 * 攻击方向, 0.2f, 25, 0, 0, "暂无", 2, 10, "自定义", 1, "", "飞雷神");
            }
            else if (触发帧 == 1)
            {
                播放音效(5);
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(29, 4f), "奥义", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 80, 1, "奥义", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 1, "斩击", 1, "闪白", "飞雷神");
                生成攻击框(new Vector2(特效底座.transform.position.x + 10.7f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(30, 4f), "奥义", 绑定角色, this, new float[] { 0, 14 }, 0.2f, 80, 1, "奥义", "浮空", 6, "空中受击1", "浮空", 6, "空中受击1", "浮空", 6, "空中受击1", "", 0, "空中受击1", "", "水平击退",
    0, 0, 0, 0, "水平吸附", 2.54f * 攻击方向, 0.3f, 9f, 0, 0, "暂无", 2, 200, "斩击", 4, "暂无", "飞雷神");
            }
            else if (触发帧 == 2)
            {
                播放音效(1);
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12.5f * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(30, 4f), "奥义", 绑定角色, this, new float[] { 0, 14 }, 0.2f, 100, 1, "奥义", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 3, "自定义", 1, "闪白", "飞雷神");
            }
            else if (触发帧 == 3)
            {
                播放音效(1);
                播放音效(6);
                // The last argument "青水奥义抓取成功" is the same text 抓取回调 checks before storing the
                // target sprite and setting the success flag.
                生成抓取框(new Vector2(特效底座.transform.position.x + 12.5f * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(30, 4f), "奥义抓", 绑定角色, this, new float[] { 0, 18 }, 0.2f, 100, 2, "奥义", true, "奥义抓", "固定抓取", 100, "空中受击1", 100, "无", 攻击方向 * 0.6f, "暂无", 2, 1, 10, 20, 0, 0, "单次", 3, 11, "暂无", 1, "", "暂无", "青水奥义抓取成功");
                // Zooms the camera to a point 10 units ahead of the character and 1 unit up; frame
                // 9 calls 镜头恢复 if the grab failed.
                战斗通用事件.Instance.镜头特写(new Vector2(绑定角色.底座位置.position.x + 10 * 攻击方向, 绑定角色.底座位置.position.y + 1), 20, 3, 0.1f, 18);
            }
            else if(触发帧==4)
            {
                轮换序号 = 0;
            }
            else if(触发帧==5)
            {
                // Both the 奥义 camera and the main camera get the same black-and-white effect, so
                // the view matches when frame 9 shows 奥义视角.
                奥义视角.GetComponent<RadialBlur>().黑白化(0.3f);
                Camera.main.GetComponent<RadialBlur>().黑白化(0.3f);
            }

            else if (触发帧 == 6)
            {
                播放音效(7);
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(24, 4f), "奥义", 绑定角色, this, new float[] { 90, 110 }, 0.3f, 100, 1, "奥义", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 22, "暂无", 1, "闪白", "飞雷神");
                // Fills one slot and then moves on in a 0-1-2 cycle; at 轮换序号 = 2 it writes slot 2
                // and wraps to 0.
                需设置敌方sp[轮换序号].sprite = 敌方sp;
                if (轮换序号 < 2)
                {
                    轮换序号++;
                }
                else
                {
                    轮换序号 = 0;
                }
            }

            else if (触发帧 == 7)
            {
                // Cycles the mask through 0 to 5; at 轮换序号 = 5 it shows 遮罩sp[5] and wraps to 0.
                // Frame 6 uses the same counter, so each branch moves on from where the other left
                // it.
                遮罩.sprite = 遮罩sp[轮换序号];
                if (轮换序号 < 5)
                {
                    轮换序号++;
                }
                else
                {
                    轮换序号 = 0;
                }
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(24, 4f), "奥义", 绑定角色, this, new float[] { 90, 110 }, 0.2f, 50, 1, "奥义", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", "", "水平击退",
    1, 1, 33, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 15, "暂无", 1, "闪白", "暂无");
            }
            else if (触发帧 == 8)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "no跟随底座", new Vector2(24, 4f), "奥义", 绑定角色, this, new float[] { 90, 110 }, 0.2f, 600, 1, "奥义", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "击飞", 15, "空中受击1", "浮空", 20, "空中受击2", "奥义抓", "水平击退",
    1, 1, 3, 10, "暂无", 6 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 3, 19, "暂无", 1, "闪白", "暂无");
            }
            else if (触发帧 == 9)
            {
                // Reads the flag that only 抓取回调 sets after frame 0 cleared it.
                if(奥义是否抓取成功)
                {
                    奥义视角.gameObject.SetActive(true);
                }
                else
                {
                    战斗通用事件.Instance.镜头恢复();
                }
            }
            else if ( 触发帧 == 10)
            {
                // Hides the 奥义 camera and shakes the screen whether or not the grab succeeded.
                奥义视角.gameObject.SetActive(false);
                战斗通用事件.Instance.屏幕抖动("", 3);
            }
        }
    }
    /// <summary>
    /// Acts only on "飞雷神", the text many 生成攻击框 calls here pass as their last argument, and sends
    /// the hit target to the 青水 character's 飞标.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "飞雷神")
        {
            特效绑定角色.GetComponent<青水>().飞标(命中目标);
        }
    }
    /// <summary>
    /// Keeps the grabbed target's current sprite for 奥义 frame 6 and marks the grab as successful
    /// for frame 9.
    /// </summary>
    public override void 抓取回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "青水奥义抓取成功")
        {
            敌方sp = 命中目标.角色贴图.sprite;
            奥义是否抓取成功 = true;
        }
    }
}
