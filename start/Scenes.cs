// The scenes the Unity project's scene files would hold, built in code. Art is blank.
using UnityEngine;

namespace Start
{
    public static class Scenes
    {
        /// <summary>Registers every scene's builder with the host.</summary>
        public static void Register()
        {
            Host.RegisterScene("主界面", MainMenu);
            Host.RegisterScene("通用战斗场景", BattleScene.Build);
        }

        /// <summary>The main menu: the objects that persist across scenes.</summary>
        static void MainMenu()
        {
            new GameObject("SaveManager").AddComponent<SaveManager>();
        }
    }
}
