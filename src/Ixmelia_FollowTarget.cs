/*
 * Copies a target's world position every Update, in edit mode too, and optionally its rotation and
 * local scale, adding offsets; positionOffset is added in world space and does not turn with the
 * target.
 */
using UnityEngine;

/// <summary>
/// 特效增强脚本：跟随目标点（支持骨骼点跟随）
/// 可以跟随任意Transform，包括骨骼点
/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class Ixmelia_FollowTarget : MonoBehaviour
{
    [Header("跟随设置")]
    [Tooltip("要跟随的目标点（可以是骨骼点）")]
    public Transform target;
    
    [Tooltip("是否跟随旋转")]
    public bool followRotation = true;
    
    [Tooltip("是否跟随缩放")]
    public bool followScale = true;
    
    [Header("偏移设置")]
    [Tooltip("跟随位置偏移")]
    public Vector3 positionOffset = Vector3.zero;
    
    [Tooltip("跟随旋转偏移（欧拉角）")]
    public Vector3 rotationOffset = Vector3.zero;
    
    [Tooltip("跟随缩放偏移")]
    public Vector3 scaleOffset = Vector3.one;
    
    // Update is called once per frame
    void Update()
    {
        if (target == null)
            return;
        
        // 跟随位置
        transform.position = target.position + positionOffset;
        
        // 跟随旋转
        if (followRotation)
        {
            // The offset is multiplied on the right, so it rotates in the target's local frame.
            transform.rotation = target.rotation * Quaternion.Euler(rotationOffset);
        }
        
        // 跟随缩放
        if (followScale)
        {
            // Per axis: target scale (2,2,2) with offset (1,0.5,1) gives (2,1,2).
            transform.localScale = Vector3.Scale(target.localScale, scaleOffset);
        }
    }
}
