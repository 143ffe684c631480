/*
 * Editor-created asset that wraps one 抽奖池类 value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewCharacterData", menuName = "自定义目录/抽奖池SO")]
public class 抽奖池SO : ScriptableObject
{
    public 抽奖池类 抽奖池;
}
