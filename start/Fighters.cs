// Describes the fighters on the field for the screen printout.
using System.Collections.Generic;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Fighters by themselves are never listed here: each fighter comes from a Character component
    /// in the scene.
    /// </summary>
    public static class Fighters
    {
        public static IEnumerable<string> Describe()
        {
            foreach (var c in Object.FindObjectsOfType<Character>())
            {
                // A hit state other than "无" is shown in place of the attack state, so a fighter
                // being struck reports that.
                string state = c.受击状态 != "无" ? c.受击状态 : c.攻击状态;
                // The parent's name is preferred, which for built fighters is the prefab root;
                // position comes from the ground anchor, height separately.
                yield return $"fighter {c.transform.parent?.name ?? c.name} [{c.角色归属}] {state} ({c.当前动画名}) " +
                             $"HP {c.当前血量}/{c.总血量} energy {c.当前能量:F0}/{c.总能量} points {c.当前奥义点数}/{c.总奥义点数} " +
                             $"at ({c.底座位置.position.x:F1}, {c.底座位置.position.y:F1}, h {c.浮空高度:F1})";
            }
        }
    }
}
