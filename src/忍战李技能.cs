/*
 * Runs the 忍战李技能1 clip by trigger frame: frame 0 saves the base position and starts a horizontal
 * move, frame 1 spawns an attack box, and frame 2 spawns a final box that depends on 是否强化. Frame 0
 * must fire first, because both boxes are placed from the saved position.
 */
using UnityEngine;

public class 忍战李技能 : 攻击特效脚本
{
	/// <summary>
	/// Set at frame 0. Both boxes take their x from it, so they stay anchored to the start point
	/// while the base moves.
	/// </summary>
	private Vector2 初始位置;

	protected override void B动画事件(int 触发帧)
	{

		// Only the first clip on layer 0 is checked, so frames from any other clip do nothing.
		if (this.特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "忍战李技能1")
		{
			if (触发帧 == 0)
			{
				this.初始位置 = this.特效底座.transform.position;
				this.水平移动(5.5f, 45f);
			}
			else if (触发帧 == 1)
			{
				this.绑定角色.生成攻击框(new Vector2(this.初始位置.x + this.攻击方向 * 3.93f, this.特效底座.transform.position.y), "不跟随", new Vector2(12f, 2f), "", this.绑定角色, new float[]
				{
					0f,
					8f
				}, 0.15f, 200, 1, "二技能", "击落", 14f, "空中受击1", "僵直", 1f, "地面受击1", "击飞", 4f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 7f, 7f, "水平吸附", this.攻击方向 * 2.5f, 0.15f, 25f, 0.05f, 0f, "上下", 0, 100, "", 0, "暂无", "忍战李");
			}
			else if (触发帧 == 2)
			{
				// When enhanced, this branch adds a black-and-white camera effect, a stronger
				// shake (3 instead of 2) and 400 instead of 350 in the box call.
				if (this.绑定角色.GetComponent<忍战李>().是否强化)
				{
					Camera.main.GetComponent<RadialBlur>().黑白化(0.13f);
					战斗通用事件.Instance.屏幕抖动("", 3);
					this.绑定角色.生成攻击框(new Vector2(this.初始位置.x + this.攻击方向 * 3.21f, this.特效底座.transform.position.y), "不跟随", new Vector2(11f, 2f), "", this.绑定角色, new float[]
					{
						0f,
						7f
					}, 0.15f, 400, 1, "二技能", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 0f, 0f, "水平吸附", 0f, 0f, 0f, 0.1f, 0f, "上下", 0, 2, "", 0, "暂无", "忍战李三技能3段");
				}
				else
				{
					战斗通用事件.Instance.屏幕抖动("", 2);
					this.绑定角色.生成攻击框(new Vector2(this.初始位置.x + this.攻击方向 * 3.21f, this.特效底座.transform.position.y), "不跟随", new Vector2(11f, 2f), "", this.绑定角色, new float[]
					{
						0f,
						7f
					}, 0.15f, 350, 1, "二技能", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 0f, 0f, "水平吸附", 0f, 0f, 0f, 0.1f, 0f, "上下", 0, 2, "", 0, "暂无", "忍战李三技能3段");
				}
			}
		}
	}
}
