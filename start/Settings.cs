// The `set` action: what the main menu would choose, written into 全局管理脚本. Unlock flags, the own
// lineup (the select screen picks it) and what the game computes itself are not settable.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Start
{
    public static class Settings
    {
        /// <summary>The main menu's choices: modes and their options, the enemy lineup, display and sound settings.</summary>
        public static readonly string[] Choices =
        {
            "玩法模式", "玩法模式细分", "忍战关卡选择", "演练模式地图序号", "强者挑战难度", "强者挑战目标序号",
            "忍术擂台阵容信息", "忍术擂台难度", "忍术擂台助威方", "忍术擂台金币奖励", "忍战是否双人挑战", "忍战敌人血量倍率",
            "对战玩法人机难度", "对战玩法血量倍率", "是否小队模式", "是否有2p选人", "是否计算积分", "是否无尽匹配乱入",
            "敌方阵容", "设备显示类型", "摇杆模式", "背景音量", "音效音量", "是否屏幕抖动", "是否动态模糊",
            "是否关闭奥义图", "是否tab时停", "是否显示角色状态", "是否设置强者",
        };

        public static string Set(string field, string value)
        {
            if (field == "己方阵容") return "? 己方阵容 is chosen on 选人界面: click its tiles";
            if (!Choices.Contains(field)) return $"? {field} is not something the main menu chooses";
            var type = typeof(SaveManager).Assembly.GetType("全局管理脚本");
            var instance = type?.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                           ?? type?.GetField("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            if (instance == null) return "? no 全局管理脚本 in this scene";
            var f = type.GetField(field);
            f.SetValue(instance, Parse(f.FieldType, value));
            return $"{field} = {value}";
        }

        static object Parse(Type t, string s)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(float)) return float.Parse(s, CultureInfo.InvariantCulture);
            if (t.IsEnum) return Enum.Parse(t, s);
            var items = s.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (t == typeof(int[])) return items;
            if (t == typeof(List<int>)) return items.ToList();
            throw new ArgumentException("can't set a field of type " + t.Name);
        }
    }
}
