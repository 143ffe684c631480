/*
 * Heals over time after 初始化. Each full second restores 2% of total health, truncated, so a total
 * of 1234 gives 24; the component removes itself after the fifth tick.
 */
using System.Collections.Generic;
using UnityEngine;

//秘卷“愈”：挂在角色身上，每秒回复一次血量，回复完销毁自己
public class 愈脚本 : MonoBehaviour
{
    public Character 绑定角色;
    private bool 是否启用 = false;
    private float 回复计时 = 0f;
    private int 回复计数 = 0;

    public void 初始化(Character 角色)
    {
        this.绑定角色 = 角色;
        this.是否启用 = true;
        回复计时 = 0f;
        回复计数 = 0;
    }

    private void Update()
    {
        if (this.是否启用 && this.绑定角色)
        {
            回复计时 += Time.deltaTime;
            if (回复计时 >= 1f)
            {
                回复计时 = 0;
                回复计数++;
                绑定角色.血量回复((int)(绑定角色.总血量 * 0.02f));
            }
            if (回复计数 >= 5)
            {
                Destroy(this);//回复5次后销毁
            }
        }
    }
}
