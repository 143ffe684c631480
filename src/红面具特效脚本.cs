/*
 * Drives the red mask effect's attacks from animation events. Each call reads the clip playing on
 * animator layer 0, matches its name against three clips, and uses the frame number to pick an
 * action. Actions are setting 是否飞行物, calling 水平移动, or spawning hit boxes through 生成攻击框, placed
 * relative to 特效底座 and mirrored by 攻击方向. Any other clip name or frame does nothing.
 */
using UnityEngine;

public class 红面具特效脚本 : 攻击特效脚本
{
    /// <summary>
    /// The clip name is read again in each else-if, so the branch taken depends only on the clip
    /// current when the event fires, with no state kept between calls.
    /// </summary>
    protected override void B动画事件(int 触发帧)
    {
        //小斩
		if(特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "红面具小斩"){
			if(触发帧 == 1){
                // Set on frame 1, before this clip's hit box is spawned on frame 2.
                是否飞行物 =  true;
			}
            else if(触发帧 == 2){
                水平移动(10f,40f);
                // A 特殊序号 of 0 picks the stronger set: 300 and 1 with "二技能" instead of 150 and 0
                // with "普攻", and 6f instead of 3f for the first 击飞 value.
                if(特殊序号 == 0)
                {
                    生成攻击框(new Vector2((特效底座.transform.position.x + 0f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(7f, 2f), "一技能滑普攻", 绑定角色, this, new float[] { 0.00f, 6f }, 0.45f, 300, 1, "二技能", "击飞", 6f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 9f, "暂无", 0f, 0f, 0f, 0f, 0f, "单次", 2, 1, "斩击",2, "暂无", "暂无");
                }
                else
                {
                    生成攻击框(new Vector2((特效底座.transform.position.x + 0f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(7f, 2f), "一技能滑普攻", 绑定角色, this, new float[] { 0.00f, 6f }, 0.45f, 150, 0, "普攻", "击飞", 3f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 9f, "暂无", 0f, 0f, 0f, 0f, 0f, "单次", 2, 1, "斩击",2, "暂无", "暂无");
                }
                水平移动(14f,40f);
			}
		}


     //大斩
		else if(特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "红面具小斩3"){
			if(触发帧 == 1){
                // Same split as the small slash, here 400 against 200 and 10f against 8f.
                if(特殊序号 == 0)
                {
                    生成攻击框(new Vector2((特效底座.transform.position.x + 0f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(8f, 2.5f), "一技能滑普攻", 绑定角色, this, new float[] { 0.00f, 8f }, 0.5f, 400, 1, "二技能", "击飞", 10f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 0f, 0f, 0f, 0.25f, 0f,"单次", 2, 1, "斩击",2, "暂无", "暂无");
                }
                else
                {
                    生成攻击框(new Vector2((特效底座.transform.position.x + 0f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(8f, 2.5f), "一技能滑普攻", 绑定角色, this, new float[] { 0.00f, 8f }, 0.5f, 200, 0, "普攻", "击飞", 8f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 0f, 0f, 0f, 0.25f, 0f,"单次", 2, 1, "斩击",2, "暂无", "暂无");
                }
                水平移动(18f,50f);
			}
		}

        //第一段
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "组合技一段特效")
        {
            if (触发帧 == 1)
            {
                // The x offset is multiplied by 攻击方向, so with 攻击方向 of -1 the box centre sits 5.6
                // units left of the base.
                生成攻击框(new Vector2((特效底座.transform.position.x + 5.6f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(15.4f, 2.5f), "组合技1段1", 绑定角色, 
                    this, new float[] { 0.00f, 6f }, 0.2f, 250, 1, "一技能", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退",
                    1, 1,
                    5f, 10f, "中心吸附", 1.5f * 攻击方向, 0.1f, 15f, 0f, 0f,"单次", 1, 1, "斩击",2, "暂无", "暂无");
            }
            else if (触发帧 == 2)
            {
                生成攻击框(new Vector2((特效底座.transform.position.x + 9f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(22f, 3f), "组合技1段1", 绑定角色,
                    this, new float[] { 0.00f, 10f }, 0.2f, 300, 1, "一技能", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退",
                    1, 1,
                    5f, 10f, "中心吸附", 1.5f * 攻击方向, 0.1f, 15f, 0.1f, 0f,"单次", 1, 1, "斩击",2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                // Repeats frame 2's box with 350, 20f, 0.2f and 2 in place of 300, 15f, 0.1f and
                // 1.
                生成攻击框(new Vector2((特效底座.transform.position.x + 9f * 攻击方向), (特效底座.transform.position.y)), "跟随底座", new Vector2(22f, 3f), "组合技1段1", 绑定角色,
                    this, new float[] { 0.00f, 10f }, 0.2f, 350, 1, "一技能", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退",
                    1, 1,
                    5f, 10f, "中心吸附", 1.5f * 攻击方向, 0.1f, 20f, 0.2f, 0f, "单次", 1, 2, "斩击",2, "暂无", "暂无");
            }
        }
    }
}
