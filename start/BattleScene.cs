// The battle scene "通用战斗场景", built in code as the scene file would hold it. Art is blank.
using UnityEngine;

namespace Start
{
    public static class BattleScene
    {
        public static void Build()
        {
        }
    }
}
