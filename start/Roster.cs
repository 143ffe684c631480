// The roster the Unity project's 角色信息SO assets would hold: the fighter, scroll and summon pools
// of 预制体池, in pool order. Each pool ends with the entry "暂无", which the select screen reads as
// its end. Positions the code reads by number: fighters 3–10 (the 佩恩入侵 lineup: 饿鬼道, 畜生道,
// 人间道, 修罗道, 地狱道, 天道, 天道超, 卡卡西), 51 (呆毛), 64–71 (the wave units of MyTools);
// random enemies come from 8–50 (8–63 with 乱入), scrolls from 0–23 (0–28), summons from 0–16
// (0–36). Scroll and summon names are those 秘卷通灵功能 switches on; the names the select screen
// filters on are spelled as it spells them. Art is blank.
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class Roster
    {
        public static readonly string[] 忍者 =
        {
            "九鸣", "八神庵", "忍战李",
            "饿鬼道", "畜生道", "人间道", "修罗道", "地狱道", "天道", "天道超", "卡卡西",
            "虚白", "青水", "自来也", "我爱罗", "黑呆毛", "小南", "鬼鲛", "仙自", "骨王",
            "疾风佐助", "骨架佐", "鹰佐", "紫狗", "创立柱间", "千手柱间", "秽土柱间", "解斑", "五条悟", "有马",
            "破面带土", "舍人", "绯流琥", "一式", "黑有马", "创立斑", "迪达拉", "六道集结", "假斑", "双刀一护",
            "赤瞳", "巅峰骨架", "巅峰九鸣", "龙卷", "承太郎", "迪奥", "Sans", "鸣人", "佐助", "鼬",
            "大蛇丸",
            "呆毛王", "纲手", "雷影", "水门", "凯", "宁次", "雏田", "角都", "飞段", "蝎", "止水", "长门", "死水",
            "白绝", "红绝", "武士", "小十尾", "暗部", "岩队", "魔像", "鼬大须佐",
            "暂无",
        };

        public static readonly string[] 秘卷 =
        {
            "查克拉", "雷电击", "霸体", "散", "水牢术", "怒", "子弹", "时空间", "复", "火炎阵",
            "反", "风杀阵", "豪火矢", "毒池", "鬼灯笼", "气旋", "傀儡术", "粽子", "扦插", "八连臭火",
            "水龙卷", "愈", "沸遁", "传送门",
            "朗枪", "斩龙剑", "死亡笔记", "龙骨炮", "幻影剑",
            "影分身",
            "暂无",
        };

        public static readonly string[] 通灵 =
        {
            "熊猫", "鲨鱼", "西瓜", "蛞蝓", "蛤蟆仙人", "忍犬", "大象", "贝壳", "犀牛", "黑绝",
            "怒鬼", "螃蟹", "鹰", "蛤蟆岩宿", "外道魔像", "新春黑山羊", "奶龙",
            "新春熊猫", "贝利亚", "谱尼", "索伦森", "花火", "通哥", "金木", "队长", "赛迦",
            "黑山羊", "艾斯利尔", "波奇酱", "骷髅骑士", "亚古兽", "新春木龙", "皮卡丘", "星空饿狼", "玛修", "卡提",
            "夜神月", "奶蛙", "织姬",
            "暂无",
        };

        /// <summary>The three pools; fighters carry their prefab (FighterPrefabs.Build), scrolls and summons none.</summary>
        public static (角色信息SO 忍者池, 角色信息SO 秘卷池, 角色信息SO 通灵池) Build() =>
            (Pool("忍者池", 忍者, true), Pool("秘卷池", 秘卷, false), Pool("通灵池", 通灵, false));

        static 角色信息SO Pool(string name, string[] names, bool fighters)
        {
            var so = ScriptableObject.CreateInstance<角色信息SO>();
            so.name = name;
            so.角色信息 = names.Select(n => new 角色信息类
            {
                图标名称 = n,
                展示名称 = n,
                图标贴图 = Host.Blank<Sprite>(n),
                图标绑定对象 = fighters && n != "暂无" ? FighterPrefabs.Build(n) : null,
            }).ToArray();
            return so;
        }
    }
}
