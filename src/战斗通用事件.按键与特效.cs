/*
 * Handles the per-frame keyboard reading for both local fighters and the spawning of battle
 * objects: damage and recovery numbers, debug text, pooled visual effects, and freshly
 * instantiated attack, grab and wall boxes. It also provides screen shake, zoom and camera
 * close-ups. 按键检测 writes the movement fields 己方移动按键输入 and 敌方移动按键输入 and calls skill methods
 * directly on the two character instances held by 全局管理脚本. The zoom and close-up methods share the
 * zoom fields 视角缩放计时, 视角缩放倍数, 视角缩放速度 and 是否视角缩放 with the rest of the class. Several spawn paths
 * take their parent and z depth from either a character's base or an attack effect's base.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class 战斗通用事件:MonoBehaviour
{
    /// <summary>
    /// Reads both local fighters from one keyboard every frame. Key table layout: 0–9 are own
    /// actions and own emote, 10–13 own up/down/left/right, 14–23 enemy actions and enemy emote,
    /// 24–27 enemy up/down/left/right. Actions use GetKey, so a held key calls the skill method on
    /// every frame it stays down; the emote keys 9 and 23 use GetKeyDown and fire once per press.
    /// </summary>
    public void 按键检测()
    {
        //tab时停
        if (Input.GetKeyDown(KeyCode.Tab) && 全局管理脚本.Instance.玩法模式 == "测试模式")
        {
            // Tab toggles between a full freeze (timeScale 0) and normal speed (timeScale 1), and
            // only in test mode. The 是否tab时停 flag records which state is active, so the next press
            // flips it back.
            if (全局管理脚本.Instance.是否tab时停 == true)
            {
                全局管理脚本.Instance.是否tab时停 = false;
                Time.timeScale = 1;
            }
            else
            {
                全局管理脚本.Instance.是否tab时停 = true;
                Time.timeScale = 0;
            }
        }
        //单帧步进
        if (Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt))
        {
            // A frame step starts only while the Tab freeze is on, and only if 单帧步进标记 shows that
            // no step coroutine is already running. This keeps repeated Alt presses from stacking
            // steps.
            if (全局管理脚本.Instance.玩法模式 == "测试模式" && 全局管理脚本.Instance.是否tab时停 == true && 单帧步进标记 == false)
            {
                StartCoroutine(单帧步进协程());
            }
        }
        //己方方向键
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[12]))
        {
            // Each axis holds -1, 0 or 1. When both left and right are held, the left key wins
            // because it is tested first. For example, holding keys 12 and 13 together gives x =
            // -1.
            己方移动按键输入.x = -1;
        }
        else if (Input.GetKey(全局管理脚本.Instance.电脑按键[13]))
        {
            己方移动按键输入.x = 1;
        }
        else
        {
            己方移动按键输入.x = 0;
        }
        // Vertical works the same way: up (key 10) is tested before down (key 11), so holding both
        // gives y = 1.
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[10]))
        {
            己方移动按键输入.y = 1;
        }
        else if (Input.GetKey(全局管理脚本.Instance.电脑按键[11]))
        {
            己方移动按键输入.y = -1;
        }
        else
        {
            己方移动按键输入.y = 0;
        }
        //己方按键
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[0]))
        {
            全局管理脚本.Instance.己方角色实例.使用普攻();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[1]))
        {
            全局管理脚本.Instance.己方角色实例.使用一技能();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[2]))
        {
            全局管理脚本.Instance.己方角色实例.使用二技能();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[3]))
        {
            全局管理脚本.Instance.己方角色实例.使用奥义();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[4]))
        {
            // In the two squad sub-modes, the scroll key switches the active character through
            // 秘卷通灵功能 instead of casting the scroll. The enemy's matching key (18) has no such
            // branch and always calls 使用秘卷.
            if ((全局管理脚本.Instance.玩法模式 == "无尽试炼" && 全局管理脚本.Instance.玩法模式细分 == "无尽小队") ||
            (全局管理脚本.Instance.玩法模式 == "强者挑战" && 全局管理脚本.Instance.玩法模式细分 == "强者小队"))
            {
                秘卷通灵功能.Instance.小队秘卷切人(全局管理脚本.Instance.己方角色实例);
            }
            else
            {
                全局管理脚本.Instance.己方角色实例.使用秘卷();
            }
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[5]))
        {
            // Same squad-mode routing for the summon key: it switches characters, while the
            // enemy's key 19 always calls 使用通灵.
            if ((全局管理脚本.Instance.玩法模式 == "无尽试炼" && 全局管理脚本.Instance.玩法模式细分 == "无尽小队") ||
            (全局管理脚本.Instance.玩法模式 == "强者挑战" && 全局管理脚本.Instance.玩法模式细分 == "强者小队"))
            {
                秘卷通灵功能.Instance.小队通灵切人(全局管理脚本.Instance.己方角色实例);
            }
            else
            {
                全局管理脚本.Instance.己方角色实例.使用通灵();
            }
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[6]))
        {
            全局管理脚本.Instance.己方角色实例.使用子技能一();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[7]))
        {
            全局管理脚本.Instance.己方角色实例.使用子技能二();
        }
        //替身槽
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[8]))
        {
            全局管理脚本.Instance.己方角色实例.使用替身();
        }
        //敌方方向键
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[26]))
        {
            敌方移动按键输入.x = -1;
        }
        else if (Input.GetKey(全局管理脚本.Instance.电脑按键[27]))
        {
            敌方移动按键输入.x = 1;
        }
        else
        {
            敌方移动按键输入.x = 0;
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[24]))
        {
            敌方移动按键输入.y = 1;
        }
        else if (Input.GetKey(全局管理脚本.Instance.电脑按键[25]))
        {
            敌方移动按键输入.y = -1;
        }
        else
        {
            敌方移动按键输入.y = 0;
        }
        //敌方按键
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[14]))
        {
            全局管理脚本.Instance.敌方角色实例.使用普攻();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[15]))
        {
            全局管理脚本.Instance.敌方角色实例.使用一技能();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[16]))
        {
            全局管理脚本.Instance.敌方角色实例.使用二技能();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[17]))
        {
            全局管理脚本.Instance.敌方角色实例.使用奥义();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[18]))
        {
            全局管理脚本.Instance.敌方角色实例.使用秘卷();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[19]))
        {
            全局管理脚本.Instance.敌方角色实例.使用通灵();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[20]))
        {
            全局管理脚本.Instance.敌方角色实例.使用子技能一();
        }
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[21]))
        {
            全局管理脚本.Instance.敌方角色实例.使用子技能二();
        }

        //替身槽
        if (Input.GetKey(全局管理脚本.Instance.电脑按键[22]))
        {
            全局管理脚本.Instance.敌方角色实例.使用替身();
        }
        //UI表情相关
        if (Input.GetKeyDown(全局管理脚本.Instance.电脑按键[9]))
        {
            显示UI脚本.Instance.己方表情();
        }
        if (Input.GetKeyDown(全局管理脚本.Instance.电脑按键[23]))
        {
            显示UI脚本.Instance.敌方表情();
        }

    }

    //战斗生成时间合集
    //生成跳字
    public void 生成伤害跳字(int 伤害值, Vector2 生成位置, string 归属, bool 是否暴击)
    {
        // The damage number comes from the object pool. It is placed exactly at the given
        // position, with no random offset, unlike the recovery number below.
        GameObject 生成的跳字 = ObjectPool.Instance.GetObject(伤害跳字预制体);
        //按照生成位置来生成
        生成的跳字.transform.position = 生成位置;
        生成的跳字.GetComponent<伤害跳字>().初始化(伤害值, 归属, 是否暴击);
    }
    //恢复性跳字
    public void 生成恢复跳字(int 恢复值, Vector2 生成位置)
    {
        // Recovery numbers reuse the damage-number prefab but call the single-argument 初始化. They
        // are scattered randomly, up to 0.8 horizontally and 0.5 vertically. For example, a spawn
        // at (2, 1) lands somewhere in x 1.2–2.8 and y 0.5–1.5.
        GameObject 生成的跳字 = ObjectPool.Instance.GetObject(伤害跳字预制体);
        //按照生成位置来生成
        生成的跳字.transform.position = 生成位置 + new Vector2(Random.Range(-0.8f, 0.8f), Random.Range(-0.5f, 0.5f));
        生成的跳字.GetComponent<伤害跳字>().初始化(恢复值);
    }
    //生成调试用动态文字
    public void 生成调试文字(Character 绑定角色)
    {
        // The debug text gets no position here; its 初始化 receives only the bound character.
        GameObject 生成的文字 = ObjectPool.Instance.GetObject(调试文字预制体);
        生成的文字.GetComponent<调试文字脚本>().初始化(绑定角色);
    }
    //生成调试框和特效
    //生成纯特效
    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小,
    int 水平方向, string 动画, string 跟随类型, Character 绑定角色)
    {
        // This is a pooled effect with no lifetime argument. Removal is left to 纯特效脚本, which
        // receives the object itself through 初始化.
        GameObject 纯特效 = ObjectPool.Instance.GetObject(特效);//限定特效类型
        //按照生成位置来生成
        纯特效.transform.position = new Vector3(生成位置.x, 生成位置.y, 0);
        //把纯特效放在对应物体下面
        if (跟随类型 == "跟随底座")
        {
            // Parenting is set after the world position, so the effect keeps its spawn point but
            // then moves with the chosen parent. A follow type other than the three handled
            // strings leaves the parent as the pool returned it.
            纯特效.transform.parent = 绑定角色.底座位置;
        }
        else if (跟随类型 == "跟随角色")
        {
            纯特效.transform.parent = 绑定角色.角色位置.transform;
        }
        else if (跟随类型 == "跟随相机")
        {
            纯特效.transform.parent = Camera.main.transform;
        }
        //赋值给纯特效
        纯特效.GetComponentInChildren<纯特效脚本>().初始化(绑定角色, 纯特效);//绑定它自己
        //播放动画
        纯特效.GetComponent<Animator>().Play(动画);
        //扩大特效
        纯特效.transform.localScale = new Vector3(纯特效.transform.localScale.x * 生成大小.x,
        纯特效.transform.localScale.y * 生成大小.y, 1);
        //判断水平方向
        if (水平方向 == -1)//根据水平方向反转特效
        {
            // Only -1 and 1 change the rotation. Any other direction value, such as 0, keeps
            // whatever rotation the pooled object already had.
            纯特效.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        else if (水平方向 == 1)
        {
            纯特效.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        return 纯特效;
    }
    //带消失时间的纯特效
    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小,
    int 水平方向, string 动画, string 跟随类型, Character 绑定角色, float 消失时间)
    {
        // This overload repeats the setup of the first one, then starts a timed removal through
        // 定时销毁 at the end.
        GameObject 纯特效 = ObjectPool.Instance.GetObject(特效);//限定特效类型
        //按照生成位置来生成
        纯特效.transform.position = new Vector3(生成位置.x, 生成位置.y, 0);
        //把纯特效放在对应物体下面
        if (跟随类型 == "跟随底座")
        {
            纯特效.transform.parent = 绑定角色.底座位置;
        }
        else if (跟随类型 == "跟随角色")
        {
            纯特效.transform.parent = 绑定角色.角色位置.transform;
        }
        else if (跟随类型 == "跟随相机")
        {
            纯特效.transform.parent = Camera.main.transform;
        }
        //赋值给纯特效
        纯特效.GetComponentInChildren<纯特效脚本>().初始化(绑定角色, 纯特效);//绑定它自己
        //播放动画
        纯特效.GetComponent<Animator>().Play(动画);
        //扩大特效
        纯特效.transform.localScale = new Vector3(纯特效.transform.localScale.x * 生成大小.x,
        纯特效.transform.localScale.y * 生成大小.y, 1);
        //判断水平方向
        if (水平方向 == -1)//根据水平方向反转特效
        {
            纯特效.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        else if (水平方向 == 1)
        {
            纯特效.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        // The removal timer starts only after 初始化 has run on the same 纯特效脚本.
        纯特效.GetComponentInChildren<纯特效脚本>().定时销毁(消失时间);
        return 纯特效;
    }
    //生成纯特效 带特效脚本
    public GameObject 生成纯特效(GameObject 特效, Vector2 生成位置, Vector2 生成大小,
    int 水平方向, string 动画, string 跟随类型, 攻击特效脚本 绑定特效)
    {
        // The variant bound to an attack effect parents to that effect's 特效底座 instead of a
        // character. It handles only "跟随底座" and "跟随相机"; a "跟随角色" value leaves the parent
        // unchanged. The bound character for 初始化 comes from 绑定特效.绑定角色.
        GameObject 纯特效 = ObjectPool.Instance.GetObject(特效);//限定特效类型
        //按照生成位置来生成
        纯特效.transform.position = new Vector3(生成位置.x, 生成位置.y, 0);
        //把纯特效放在对应物体下面
        if (跟随类型 == "跟随底座")
        {
            纯特效.transform.parent = 绑定特效.特效底座.transform;
        }
        if (跟随类型 == "跟随相机")
        {
            纯特效.transform.parent = Camera.main.transform;
        }
        //赋值给纯特效
        纯特效.GetComponentInChildren<纯特效脚本>().初始化(绑定特效.绑定角色, 纯特效);//绑定它自己
        //播放动画
        纯特效.GetComponent<Animator>().Play(动画);
        //扩大特效
        纯特效.transform.localScale = new Vector3(纯特效.transform.localScale.x * 生成大小.x,
        纯特效.transform.localScale.y * 生成大小.y, 1);
        //判断水平方向
        if (水平方向 == -1)//根据水平方向反转特效
        {
            纯特效.transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        else if (水平方向 == 1)
        {
            纯特效.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
        return 纯特效;
    }
    //生成攻击框
    public GameObject 生成攻击框
    (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色,
    float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    string 对浮空效果, float 对浮空参数, string 对浮空受击动作,
    string 对站立效果, float 对站立参数, string 对站立受击动作,
    string 对躺地效果, float 对躺地参数, string 对躺地受击动作,
    string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        // Attack boxes are created with Instantiate, not taken from the pool. The z depth is
        // copied from the character's base, while x and y come from the spawn position.
        GameObject 生成攻击框 = GameObject.Instantiate(攻击框预制体,
        new Vector3(生成位置.x, 生成位置.y, 绑定角色.底座位置.transform.position.z), Quaternion.identity);
        攻击框 攻击脚本 = 生成攻击框.GetComponent<攻击框>();
        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            // Only this character-bound overload marks the box as 是否随身框 when it follows the base.
            // The effect-bound overload below parents the box but leaves that flag alone.
            攻击脚本.是否随身框 = true;
            生成攻击框.transform.parent = 绑定角色.底座位置;
        }
        //扩大体积
        生成攻击框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);
        //赋值对应信息
        攻击脚本.初始化(说明, 绑定角色, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        对浮空效果, 对浮空参数, 对浮空受击动作,
    对站立效果, 对站立参数, 对站立受击动作,
    对躺地效果, 对躺地参数, 对躺地受击动作,
    对抓取效果, 对抓取参数, 对抓取受击动作, 破抓标志,
    击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
    吸附效果, 吸附水平位置, 吸附距离, 吸附速度,
    卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引,
    命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
        return 生成攻击框;
    }
    //带攻击特效脚本的生成攻击框
    public void 生成攻击框
    (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效,
    float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    string 对浮空效果, float 对浮空参数, string 对浮空受击动作,
    string 对站立效果, float 对站立参数, string 对站立受击动作,
    string 对躺地效果, float 对躺地参数, string 对躺地受击动作,
    string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        // Same construction as above, but the z depth and follow parent come from the attack
        // effect's 特效底座. The effect is also passed into 初始化. This overload returns nothing.
        GameObject 生成攻击框 = GameObject.Instantiate(攻击框预制体,
        new Vector3(生成位置.x, 生成位置.y, 绑定特效.特效底座.transform.position.z), Quaternion.identity);
        攻击框 攻击脚本 = 生成攻击框.GetComponent<攻击框>();
        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            生成攻击框.transform.parent = 绑定特效.特效底座.transform;
        }
        //扩大体积
        生成攻击框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);
        //赋值对应信息
        攻击脚本.初始化(说明, 绑定角色, 绑定特效, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        对浮空效果, 对浮空参数, 对浮空受击动作,
    对站立效果, 对站立参数, 对站立受击动作,
    对躺地效果, 对躺地参数, 对躺地受击动作,
    对抓取效果, 对抓取参数, 对抓取受击动作, 破抓标志,
    击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
    吸附效果, 吸附水平位置, 吸附距离, 吸附速度,
    卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引,
    命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }
    //生成抓取框
    public void 生成抓取框
       (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色,
      float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
      bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
      float 抓取时间, string 破抓标志, float 抓取水平偏移,
      string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
      float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
      int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调)
    {
        // Grab boxes mirror the attack-box flow: instantiate, take z from the character's base,
        // optionally parent and flag as 是否随身框, set the scale, then hand every parameter to 抓取框.初始化
        // in order.
        GameObject 生成抓取框 = GameObject.Instantiate(抓取框预制体,
        new Vector3(生成位置.x, 生成位置.y, 绑定角色.底座位置.transform.position.z), Quaternion.identity);
        抓取框 抓取脚本 = 生成抓取框.GetComponent<抓取框>();

        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            抓取脚本.是否随身框 = true;
            生成抓取框.transform.parent = 绑定角色.底座位置;
        }
        //扩大体积
        生成抓取框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);

        //赋值对应信息
        抓取脚本.初始化(说明, 绑定角色, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        抓取是否对地, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作, 抓取时间, 破抓标志, 抓取水平偏移,
         击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
         卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引,
         命中特效类型, 命中特效参数, 命中滤镜, 命中回调, 抓取回调);
    }
    //可挂载特效脚本的抓取框
    public void 生成抓取框
      (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, 攻击特效脚本 绑定特效,
      float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
      bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
      float 抓取时间, string 破抓标志, float 抓取水平偏移,
      string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
      float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
      int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调)
    {
        // This is the effect-bound grab box. Its depth and parent come from 绑定特效.特效底座, and 是否随身框
        // is not set.
        GameObject 生成抓取框 = GameObject.Instantiate(抓取框预制体,
        new Vector3(生成位置.x, 生成位置.y, 绑定特效.特效底座.transform.position.z), Quaternion.identity);
        抓取框 抓取脚本 = 生成抓取框.GetComponent<抓取框>();
        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            生成抓取框.transform.parent = 绑定特效.特效底座.transform;
        }
        //扩大体积
        生成抓取框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);
        //赋值对应信息
        抓取脚本.初始化(说明, 绑定角色, 绑定特效, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
        抓取是否对地, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作, 抓取时间, 破抓标志, 抓取水平偏移,
        击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
        卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引,
        命中特效类型, 命中特效参数, 命中滤镜, 命中回调, 抓取回调);
    }
    //生成墙体框
    public void 生成墙体框
   (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, string 墙体类型,
  float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, float 击飞力度,
  string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
  float 卡肉时间, string 抖动类型, int 抖动参数)
    {
        // Wall boxes are placed at z 0 rather than at the base's depth. Following the base only
        // reparents the box; there is no 是否随身框 flag here.
        GameObject 生成墙体框 = GameObject.Instantiate(墙体框预制体,
        new Vector3(生成位置.x, 生成位置.y, 0), Quaternion.identity);
        墙体框 墙体脚本 = 生成墙体框.GetComponent<墙体框>();
        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            生成墙体框.transform.parent = 绑定角色.底座位置;
        }
        //扩大体积
        生成墙体框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);
        //赋值对应信息
        墙体脚本.初始化(说明, 绑定角色, 墙体类型,
         对空范围, 持续时间, 攻击伤害, 攻击强度, 击飞力度,
         击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
         卡肉时间, 抖动类型, 抖动参数);
    }

    /// <summary>
    /// This shorter wall overload takes an owner string and no damage or knockback parameters, and
    /// passes only those to the matching 墙体框.初始化.
    /// </summary>
    public void 生成墙体框
   (Vector2 生成位置, string 跟随类型, Vector2 攻击框大小, string 说明, Character 绑定角色, string 墙体类型, string 墙体归属,
  float[] 对空范围, float 持续时间)
    {
        GameObject 生成墙体框 = GameObject.Instantiate(墙体框预制体,
        new Vector3(生成位置.x, 生成位置.y, 0), Quaternion.identity);
        墙体框 墙体脚本 = 生成墙体框.GetComponent<墙体框>();
        //跟随底座
        if (跟随类型 == "跟随底座")
        {
            生成墙体框.transform.parent = 绑定角色.底座位置;
        }
        //扩大体积
        生成墙体框.transform.localScale = new Vector3(攻击框大小.x, 攻击框大小.y, 1);
        //赋值对应信息
        墙体脚本.初始化(说明, 绑定角色, 墙体类型, 墙体归属,
         对空范围, 持续时间);
    }
    /// <summary>
    /// A shake request is dropped, not queued, when a shake is already running or screen shake is
    /// turned off globally. The defaults give a single shake with parameter 1.
    /// </summary>
    public void 屏幕抖动(string 抖动类型 = "单次", int 抖动参数 = 1)
    {
        if (是否正在抖动 == false && 全局管理脚本.Instance.是否屏幕抖动 == true)
        {
            StartCoroutine(屏幕抖动协程(抖动类型, 抖动参数));
        }
    }
    public void 视野缩放(float 缩放倍数, float 缩放恢复时间)
    {
        // The two-argument zoom always uses a speed of 10. It sets the timer, multiplier and speed
        // before raising 是否视角缩放, so the flag is never seen with stale values.
        视角缩放计时 = 缩放恢复时间;
        视角缩放倍数 = 缩放倍数;
        视角缩放速度 = 10;
        是否视角缩放 = true;
    }
    /// <summary>
    /// This overload is the same as the one above, except that the caller chooses the zoom speed.
    /// </summary>
    public void 视野缩放(float 缩放倍数, float 缩放恢复时间, float 缩放速度)
    {
        视角缩放速度 = 缩放速度;
        视角缩放倍数 = 缩放倍数;
        视角缩放计时 = 缩放恢复时间;
        是否视角缩放 = true;
    }

    public void 镜头特写(Vector3 位置, float 速度, float 时间, float 缩放倍数, float 缩放速度)
    {
        // Close-ups and their zoom are skipped entirely in 忍界大战 and 忍术擂台.
        if (全局管理脚本.Instance.玩法模式 != "忍界大战" && 全局管理脚本.Instance.玩法模式 != "忍术擂台")
        {
            if (全局管理脚本.Instance.玩法模式 == "忍术对战" &&
            (全局管理脚本.Instance.玩法模式细分 == "玩家单人" || 全局管理脚本.Instance.玩法模式细分 == "玩家小队"))
            {
                // In 忍术对战 with a player sub-mode, the follow script gets 20 and 20 as its last two
                // arguments. This is the same pair that 镜头特写不限位 always passes. The other modes use
                // the follow script's three-argument overload.
                Camera.main.GetComponent<镜头跟随脚本>().镜头特写(位置, 速度, 时间, 20, 20);
                // The zoom lasts exactly as long as the close-up, because both receive the same
                // time value.
                视野缩放(缩放倍数, 时间, 缩放速度);
            }
            else
            {
                Camera.main.GetComponent<镜头跟随脚本>().镜头特写(位置, 速度, 时间);
                视野缩放(缩放倍数, 时间, 缩放速度);
            }
        }
    }
    //无视边缘限制
    public void 镜头特写不限位(Vector3 位置, float 速度, float 时间, float 缩放倍数, float 缩放速度)
    {
        if (全局管理脚本.Instance.玩法模式 != "忍界大战" && 全局管理脚本.Instance.玩法模式 != "忍术擂台")
        {
            // This version applies the 20, 20 pair in every mode it runs in, skipping the mode
            // check that 镜头特写 makes.
            Camera.main.GetComponent<镜头跟随脚本>().镜头特写(位置, 速度, 时间, 20, 20);
            视野缩放(缩放倍数, 时间, 缩放速度);
        }
    }
    public void 镜头特写限位(Vector3 位置, float 速度, float 时间, float 缩放倍数, float 缩放速度,
    float 边缘限制, float 底部限制)
    {
        // The caller's 边缘限制 and 底部限制 are used only outside the player sub-modes of 忍术对战. Inside
        // those sub-modes they are replaced by 20 and 20.
        if (全局管理脚本.Instance.玩法模式 != "忍界大战" && 全局管理脚本.Instance.玩法模式 != "忍术擂台")
        {
            if (全局管理脚本.Instance.玩法模式 == "忍术对战" &&
            (全局管理脚本.Instance.玩法模式细分 == "玩家单人" || 全局管理脚本.Instance.玩法模式细分 == "玩家小队"))
            {
                Camera.main.GetComponent<镜头跟随脚本>().镜头特写(位置, 速度, 时间, 20, 20);
                视野缩放(缩放倍数, 时间, 缩放速度);
            }
            else
            {
                Camera.main.GetComponent<镜头跟随脚本>().镜头特写(位置, 速度, 时间, 边缘限制, 底部限制);
                视野缩放(缩放倍数, 时间, 缩放速度);
            }
        }
    }
    public void 镜头恢复()
    {
        // Rather than clearing the zoom flag or the camera target directly, this shortens both
        // remaining times to 0.01 seconds. Ending the zoom and the close-up is left to whatever
        // code counts those values down.
        视角缩放计时 = 0.01f;
        Camera.main.GetComponent<镜头跟随脚本>().镜头特写时间 = 0.01f;
    }
}
