/*
 * After 初始化 binds a character, Update spawns the "沸遁" prefab at its base, facing its attack
 * direction, every 0.7 seconds until seven spawns have run.
 */
using UnityEngine;
public class 沸遁脚本 : MonoBehaviour
{
    public Character 绑定角色;
    private bool 是否启用 = false;
    //使用计时器实现间隔触发
    private float 持续计时 = 0f;
    
    private int 持续计数 = 0;
    
    public void 初始化(Character 角色)
    {
        this.绑定角色 = 角色;
        this.是否启用 = true;
    }
    
    private void Update()
    {
        if(this.是否启用 && this.绑定角色)
        {
            if(持续计时 < 0.7f && 持续计数 < 7)
            {
                持续计时 += Time.deltaTime;
                if(持续计时 >= 0.7f)
                {
                    this.持续计数 ++;
                    // Resetting to 0 drops any overshoot, so each interval lasts at least 0.7
                    // seconds.
                    持续计时 = 0; 
                    //生成
                    this.绑定角色.生成攻击特效(Resources.Load<GameObject>("沸遁"), new Vector2(this.绑定角色.底座位置.position.x,this.绑定角色.底座位置.position.y), new Vector2(1, 1), (int)this.绑定角色.攻击方向.x, "沸遁持续", this.绑定角色, this.绑定角色.角色归属, "暂无", 0);
                }
            }
            
            if(持续计数 >= 7)
            {
                // Destroy(this) removes only this component and leaves its GameObject in place.
                Destroy(this);//达到7次销毁
            }
            
        }
    }
}
