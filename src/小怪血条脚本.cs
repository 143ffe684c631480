/*
 * A health bar for one minion. 初始化 binds the minion and draws the bar once. Every LateUpdate then
 * places the bar above the minion by 角色体型[1] plus 显示偏移 and fills it by current over total health.
 * The bar destroys itself once the minion is gone or its state is 死亡.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//忍界大战小怪头顶的血条，小怪死亡后销毁
public class 小怪血条脚本 : MonoBehaviour
{
    public Character 绑定小怪;
    public Image 血量条;
    public Vector3 显示偏移 = new Vector3(0, 0.5f, 0);

    public void 初始化(Character 绑定小怪)
    {
        this.绑定小怪 = 绑定小怪;
        if (血量条 == null)
        {
            血量条 = GetComponentInChildren<Image>();
        }
        刷新();
    }

    void LateUpdate()
    {
        if (绑定小怪 == null || 绑定小怪.受击状态 == "死亡")
        {
            Destroy(gameObject);
            return;
        }
        刷新();
    }

    void 刷新()
    {
        transform.position = 绑定小怪.角色位置.position + new Vector3(0, 绑定小怪.角色体型[1], 0) + 显示偏移;
        血量条.fillAmount = (float)绑定小怪.当前血量 / 绑定小怪.总血量;
    }
}
