/*
 * A damage or heal number. One of two 初始化 overloads resets it each time it is taken from
 * ObjectPool; Update then raises it at 上飘速度 per second and pushes it back to the pool once 存在时间
 * has elapsed.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

//伤害和恢复数字，从对象池取出，向上飘一会儿后回收
public class 伤害跳字 : MonoBehaviour
{
    public TMP_Text 跳字文本;
    public float 存在时间 = 0.8f;
    public float 上飘速度 = 2f;

    private float 存在计时;
    private Vector3 原始大小;
    private bool 是否记录大小;

    //归属是受击方
    public void 初始化(int 伤害值, string 归属, bool 是否暴击)
    {
        开始显示();
        跳字文本.text = 伤害值.ToString();
        if (归属 == "己方")
        {
            跳字文本.color = 是否暴击 ? new Color(1f, 0.2f, 0.2f, 1f) : new Color(1f, 0.5f, 0.5f, 1f);
        }
        else
        {
            跳字文本.color = 是否暴击 ? new Color(1f, 0.85f, 0f, 1f) : Color.white;
        }
        if (是否暴击)
        {
            transform.localScale = 原始大小 * 1.5f;
        }
    }

    public void 初始化(int 恢复值)
    {
        开始显示();
        跳字文本.text = "+" + 恢复值;
        跳字文本.color = new Color(0.3f, 1f, 0.3f, 1f);
    }

    void 开始显示()
    {
        if (跳字文本 == null)
        {
            跳字文本 = GetComponentInChildren<TMP_Text>();
        }
        // The scale is captured only on first use and restored on every reuse, so the 1.5 times
        // crit enlargement never compounds across pooled reuses.
        if (!是否记录大小)
        {
            原始大小 = transform.localScale;
            是否记录大小 = true;
        }
        transform.localScale = 原始大小;
        存在计时 = 存在时间;
    }

    void Update()
    {
        transform.position += new Vector3(0, 上飘速度 * Time.deltaTime, 0);
        存在计时 -= Time.deltaTime;
        if (存在计时 <= 0)
        {
            ObjectPool.Instance.PushObject(gameObject);
        }
    }
}
