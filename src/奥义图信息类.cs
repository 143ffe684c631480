using System.Collections.Generic;
using UnityEngine;

public class 奥义图信息类
{
    public string 奥义击杀文字;
    public Sprite 奥义图图片;
    public AudioClip 奥义图音频;
    public string 敌方名称;
}
