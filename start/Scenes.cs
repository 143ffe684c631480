// The scenes the Unity project's scene files would hold, built in code. Art is blank.
using UnityEngine;

namespace Start
{
    public static class Scenes
    {
        /// <summary>Registers every scene's builder and the Resources folder's prefabs with the host.</summary>
        public static void Register()
        {
            BattleScene.RegisterMaps();
            EffectPrefabs.Register();
            Host.RegisterScene("主界面", MenuScenes.MainMenu);
            Host.RegisterScene("选人界面", MenuScenes.SelectScreen);
            Host.RegisterScene("按键设置", MenuScenes.KeyEditor);
            Host.RegisterScene("战斗加载场景", MenuScenes.Loading);
            Host.RegisterScene("通用战斗场景", BattleScene.Build);
        }
    }
}
