/*
 * Editor-created asset holding two 擂台词条类 pools and the integer list 角色列表.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "NewCharacterData", menuName = "自定义目录/擂台池SO")]
public class 擂台SO : ScriptableObject
{
    public 擂台词条类 角色词条池;
    public 擂台词条类 战场词条池;
    public List<int> 角色列表;

}
