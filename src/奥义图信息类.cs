/*
 * A serializable field bundle with no behaviour, so Unity can store it inside other objects.
 */
using System;
using UnityEngine;

/// <summary>奥义击杀时显示的图、文字和音频；敌方名称对上被击杀者时作为彩蛋图</summary>
[Serializable]
public class 奥义图信息类
{
    public string 奥义击杀文字;
    public Sprite 奥义图图片;
    public AudioClip 奥义图音频;
    public string 敌方名称;
}
