/*
 * Declares an empty subclass of 攻击特效脚本 with no members.
 */
using UnityEngine;

public class 活二特效脚本 : 攻击特效脚本
{
}
