// The fighter prefabs the Unity project would hold, built in code: a root (the ground anchor,
// 底座位置, with the body's footprint collider) and a child "角色" (角色位置: the Character, its
// Animator and AI, and the sprite). Art is blank.
using UnityEngine;

namespace Start
{
    public static class FighterPrefabs
    {
        /// <summary>The prefab of the fighter with this roster name.</summary>
        public static GameObject Build(string 名称)
        {
            return Host.Prefab(名称, root =>
            {
                var 碰撞 = root.AddComponent<BoxCollider2D>();
                碰撞.size = new Vector2(1.6f, 0.8f);
                var body = new GameObject("角色");
                body.transform.SetParent(root.transform);
                var 贴图 = body.AddComponent<SpriteRenderer>();
                贴图.material = new Material(Shader.Find("Sprites/Flash"));
                var 动画 = body.AddComponent<Animator>();
                var 角色 = body.AddComponent<Character>();
                角色.底座位置 = root.transform;
                角色.角色位置 = body.transform;
                角色.角色贴图 = 贴图;
                角色.角色动画 = 动画;
                角色.角色名称 = 名称;
                body.AddComponent<人机控制脚本>();
            });
        }
    }
}
