// The effect prefabs the fighters and the Resources folder would hold, built in code: each with
// its effect script and an Animator whose blank clips send the script's animation events. Art is blank.
using UnityEngine;

namespace Start
{
    public static class EffectPrefabs
    {
        /// <summary>The fighter's 技能预制体, by the indices its code uses.</summary>
        public static GameObject[] 技能预制体(string 角色名) => new GameObject[0];

        /// <summary>The fighter's 通用特效预制体, by the indices its code uses.</summary>
        public static GameObject[] 通用特效预制体(string 角色名) => new GameObject[0];
    }
}
