/*
 * Makes every ParticleSystem under the listed targets, inactive children included, use
 * useAutoRandomSeed. RefreshAndApply rebuilds the cached list and then applies the setting. It
 * runs on enable, on inspector edits and after AddTarget. Update reapplies the setting each frame,
 * but only in Play Mode. The apply step rescans the targets and rebuilds the cache only when some
 * system still lacks the flag. It skips all work while Time.time is lower than on the previous
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效增强脚本：自动随机化指定游戏对象下所有粒子系统的发射器种子
/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class Ixmelia_AutoRandomSeed : MonoBehaviour
{
    /// <summary>
    /// Null entries are skipped, and a system reachable from two targets is cached once.
    /// </summary>
    [Header("目标对象列表")]
    [Tooltip("会遍历目标及其所有子对象中的粒子系统")]
    public List<GameObject> targetObjects = new List<GameObject>();

    // 缓存目标对象下所有可用的粒子系统
    private List<ParticleSystem> cachedParticleSystems = new List<ParticleSystem>();

    // 上一次更新的时间
    private float lastTime = float.MinValue;

    // 是否处于回退状态
    private bool isReversing = false;

    private void OnEnable()
    {
        // 启用时自动刷新
        RefreshAndApply();
    }

    private void OnDisable()
    {
        // 脚本禁用时不需要特别处理
    }

    private void Update()
    {
        // 在 Play Mode 下每帧检查
        if (Application.isPlaying)
        {
            EnableAutoRandomSeed();
        }
    }

    /// <summary>
    /// 手动刷新并应用特效设置
    /// </summary>
    public void RefreshAndApply()
    {
        // 先刷新特效列表
        RefreshParticleSystems();

        // 然后应用设置
        EnableAutoRandomSeed();
    }

    /// <summary>
    /// 刷新目标对象下的粒子系统列表
    /// </summary>
    private void RefreshParticleSystems()
    {
        cachedParticleSystems.Clear();

        foreach (GameObject target in targetObjects)
        {
            if (target == null)
                continue;

            // Passing true also collects systems on inactive children, so they are set before
            // being activated.
            ParticleSystem[] particleSystems = target.GetComponentsInChildren<ParticleSystem>(true);

            foreach (ParticleSystem ps in particleSystems)
            {
                // Needed when one listed target is nested in another, e.g. A and its child B both
                // listed.
                if (!cachedParticleSystems.Contains(ps))
                {
                    cachedParticleSystems.Add(ps);
                }
            }
        }
    }

    /// <summary>
    /// 为所有有效的粒子系统启用自动随机化发射器种子
    /// </summary>
    private void EnableAutoRandomSeed()
    {
        // 检测回退状态
        float currentTime = Time.time;
        // True only when time has moved backward; lastTime starts at float.MinValue, so the first
        // call never counts as reversing.
        bool currentIsReversing = currentTime < lastTime;
        
        // 更新上一次时间
        lastTime = currentTime;
        
        // 处理回退状态变化
        if (currentIsReversing)
        {
            // 进入回退状态
            if (!isReversing)
            {
                isReversing = true;
            }
            // 回退状态下暂停播发功能，不执行任何操作
            return;
        }
        else
        {
            // 退出回退状态
            if (isReversing)
            {
                isReversing = false;
                // 从回退状态恢复后需要重新检查状态，继续执行下面的正常流程
            }
        }
        
        // 检查是否有未启用自动随机化种子的特效
        bool needApply = false;
        foreach (GameObject target in targetObjects)
        {
            if (target == null)
                continue;
                
            // Scans the live hierarchy rather than the cache, so systems added since the last
            // refresh are noticed.
            ParticleSystem[] particleSystems = target.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem ps in particleSystems)
            {
                if (ps != null && !ps.useAutoRandomSeed)
                {
                    needApply = true;
                    break;
                }
            }
            // One system without the flag is enough to trigger the full refresh below.
            if (needApply) break;
        }
        
        // 如果需要应用设置，先刷新列表，再设置特效
        if (needApply)
        {
            RefreshParticleSystems();
            foreach (ParticleSystem ps in cachedParticleSystems)
            {
                if (ps != null && !ps.useAutoRandomSeed)
                {
                    // 检查是否正在播放
                    bool isCurrentlyPlaying = ps.isPlaying;
                    // 先停止播放，避免动态切换模式
                    ps.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                    // The flag changes only while the system is stopped and cleared; only a system
                    // that was playing is restarted, a stopped one stays stopped.
                    ps.useAutoRandomSeed = true;
                    // 如果之前正在播放，重新播放
                    if (isCurrentlyPlaying)
                    {
                        ps.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 编辑时属性变化回调
    /// </summary>
    private void OnValidate()
    {
        // 编辑器下立即应用，无需重新启动
        RefreshAndApply();
    }

    #region 公共方法

    /// <summary>
    /// 添加目标对象
    /// </summary>
    public void AddTarget(GameObject target)
    {
        if (target != null && !targetObjects.Contains(target))
        {
            targetObjects.Add(target);
            // Null and duplicate targets are ignored, so the apply only runs when the list grows.
            RefreshAndApply();
        }
    }

    /// <summary>
    /// 移除目标对象
    /// </summary>
    public void RemoveTarget(GameObject target)
    {
        if (target != null)
        {
            bool removed = targetObjects.Remove(target);
            if (removed)
            {
                // Only the cache is rebuilt; systems under the removed target keep
                // useAutoRandomSeed set.
                RefreshParticleSystems();
                // 不需要重新应用设置，因为移除对象不需要修改粒子系统的状态
            }
        }
    }

    #endregion
}
