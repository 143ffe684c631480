/*
 * Leaves fading sprite copies of a SpriteRenderer behind it. Every frame the existing ghosts are
 * faded first. Then, only while openGhoseEffect is on, a new ghost is spawned every spawnTimeval
 * seconds, copying sr's sprite, transform and sorting. Alpha drops linearly, so a ghost reaches
 * zero and is destroyed after about durationTime seconds. OnDestroy removes any ghosts that are
 * left.
 */
using System.Collections.Generic;
using UnityEngine;

public class 残影 : MonoBehaviour
{
    [Header("是否开启残影效果")]
    public bool openGhoseEffect = false;
    [Header("显示残影的持续时间")]
    public float durationTime;
    [Header("生成残影与残影之间的时间间隔")]
    public float spawnTimeval;
    [Header("残影颜色")]
    public Color ghostColor = new Color(1f, 1f, 1f, 1f);

    private float spawnTimer = 0f;
    private List<GameObject> ghostList = new List<GameObject>();

    public SpriteRenderer sr;

    private void Update()
    {
        // 材质残影效果
        Fade();
        // Fading runs before this check, so ghosts already spawned still fade out after the effect
        // is turned off.
        if (!openGhoseEffect) return;

        // 拖拽残影效果
        DrawGhost();
    }

    private void DrawGhost()
    {
        spawnTimer += Time.deltaTime;

        if (spawnTimer >= spawnTimeval)
        {
            spawnTimer = 0f;

            // 在角色当前位置生成一个残影
            GameObject node = new GameObject("ghost");
            ghostList.Add(node);
            SpriteRenderer ghostSr = node.AddComponent<SpriteRenderer>();
            node.transform.position = sr.transform.position;
            node.transform.eulerAngles = sr.transform.eulerAngles;
            // The ghost has no parent, so assigning lossyScale as its localScale reproduces sr's
            // world size.
            node.transform.localScale = sr.transform.lossyScale;
            ghostSr.sprite = sr.sprite;
            ghostSr.sortingLayerName = sr.sortingLayerName;
            // One sorting order below sr keeps the ghost drawn behind the live sprite.
            ghostSr.sortingOrder = sr.sortingOrder - 1;
            ghostSr.color = ghostColor;
        }
    }

    private void Fade()
    {
        // 遍历残影列表，每帧每个残影逐步淡化直到删除
        for (int i = ghostList.Count - 1; i >= 0; --i)
        {
            var node = ghostList[i];
            if (node == null)
            {
                ghostList.RemoveAt(i);
                continue;
            }

            SpriteRenderer ghostSr = node.GetComponent<SpriteRenderer>();
            if (ghostSr == null)
            {
                Destroy(node);
                ghostList.RemoveAt(i);
                continue;
            }

            // 计算淡化速度
            float fadeSpeed = ghostColor.a / durationTime;
            Color c = ghostSr.color;
            c.a -= fadeSpeed * Time.deltaTime;
            ghostSr.color = c;

            // 如果透明度到0，则销毁
            if (c.a <= 0f)
            {
                Destroy(node);
                ghostList.RemoveAt(i);
            }
        }
    }

    // 在角色销毁时清理所有残影
    private void OnDestroy()
    {
        foreach (var node in ghostList)
        {
            if (node != null)
                Destroy(node);
        }
        ghostList.Clear();
    }
}
