using UnityEngine;

public class 忍战李技能 : 攻击特效脚本
{
	private Vector2 初始位置;

	protected override void B动画事件(int 触发帧)
	{

		if (this.特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "忍战李技能1")
		{
			if (触发帧 == 0)
			{
				this.初始位置 = this.特效底座.transform.position;
				this.水平移动(5.5f, 45f);
				return;
			}
			else if (触发帧 == 1)
			{
				this.绑定角色.生成攻击框(new Vector2(this.初始位置.x + (float)this.攻击方向 * 3.93f, this.特效底座.transform.position.y), "不跟随", new Vector2(12f, 2f), "", this.绑定角色, new float[]
				{
					0f,
					8f
				}, 0.15f, 200, 1, "二技能", "击落", 14f, "空中受击1", "僵直", 1f, "地面受击1", "击飞", 4f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 7f, 7f, "水平吸附", (float)this.攻击方向 * 2.5f, 0.15f, 25f, 0.05f, 0f, "上下", 0, 100, "", 0, "暂无", "忍战李");
				return;
			}
			else if (触发帧 == 2)
			{
				if (this.绑定角色.GetComponent<忍战李>().是否强化)
				{
					UnityEngine.Camera.main.GetComponent<RadialBlur>().黑白化(0.13f);
					战斗通用事件.Instance.屏幕抖动("", 3);
					Character character = this.绑定角色;
					Vector2 vector = new Vector2(this.初始位置.x + (float)this.攻击方向 * 3.21f, this.特效底座.transform.position.y);
					string 跟随方式 = "不跟随";
					Vector2 攻击框尺寸 = new Vector2(11f, 2f);
					string text = "";
					Character character2 = this.绑定角色;
					float[] array = new float[]
					{
						0f,
						7f
					};
					float time = 0.15f;
					int 伤害 = 400;
					int 绑定技能 = 1;
					string 技能名 = "二技能";
					string 起跳形式123 = "击飞";
					float 起跳速度123 = 14f;
					string 起跳攻击动作名123 = "空中受击1";
					string 起跳形式456 = "击飞";
					float 起跳速度456 = 14f;
					string 起跳攻击动作名456 = "空中受击1";
					string 起跳形式789 = "击飞";
					float 起跳速度789 = 14f;
					string 起跳攻击动作名789 = "空中受击1";
					string 倒地动画名 = "暂无";
					float 动作时间 = 0f;
					string 受击动作 = "受击动作";
					string 附加文本 = "";
					string 击退模式 = "水平击退";
					int 增加击退有无 = 1;
					int 固定方向 = 1;
					float 击退参数1 = 0f;
					float 击退参数2 = 0f;
					string 火龙方式 = "水平吸附";
					character.生成攻击框(vector, 跟随方式, 攻击框尺寸, text, character2, array, time, 伤害, 绑定技能, 技能名, 起跳形式123, 起跳速度123, 起跳攻击动作名123, 起跳形式456, 起跳速度456, 起跳攻击动作名456, 起跳形式789, 起跳速度789, 起跳攻击动作名789, 倒地动画名, 动作时间, 受击动作, 附加文本, 击退模式, 增加击退有无, 固定方向, 击退参数1, 击退参数2, 火龙方式, 0f, 0f, 0f, 0.1f, 0f, "上下", 0, 2, "", 0, "暂无", "忍战李三技能3段");
					return;
				}
				else
				{
					战斗通用事件.Instance.屏幕抖动("", 2);
					Character character3 = this.绑定角色;
					Vector2 vector2 = new Vector2(this.初始位置.x + (float)this.攻击方向 * 3.21f, this.特效底座.transform.position.y);
					string 跟随方式2 = "不跟随";
					Vector2 攻击框尺寸2 = new Vector2(11f, 2f);
					string text2 = "";
					Character character4 = this.绑定角色;
					float[] array2 = new float[]
					{
						0f,
						7f
					};
					float time2 = 0.15f;
					int 伤害2 = 350;
					int 绑定技能2 = 1;
					string 技能名2 = "二技能";
					string 起跳形式1232 = "击飞";
					float 起跳速度1232 = 14f;
					string 起跳攻击动作名1232 = "空中受击1";
					string 起跳形式4562 = "击飞";
					float 起跳速度4562 = 14f;
					string 起跳攻击动作名4562 = "空中受击1";
					string 起跳形式7892 = "击飞";
					float 起跳速度7892 = 14f;
					string 起跳攻击动作名7892 = "空中受击1";
					string 倒地动画名2 = "暂无";
					float 动作时间2 = 0f;
					string 受击动作2 = "受击动作";
					string 附加文本2 = "";
					string 击退模式2 = "水平击退";
					int 增加击退有无2 = 1;
					int 固定方向2 = 1;
					float 击退参数3 = 0f;
					float 击退参数4 = 0f;
					string 火龙方式2 = "水平吸附";
					character3.生成攻击框(vector2, 跟随方式2, 攻击框尺寸2, text2, character4, array2, time2, 伤害2, 绑定技能2, 技能名2, 起跳形式1232, 起跳速度1232, 起跳攻击动作名1232, 起跳形式4562, 起跳速度4562, 起跳攻击动作名4562, 起跳形式7892, 起跳速度7892, 起跳攻击动作名7892, 倒地动画名2, 动作时间2, 受击动作2, 附加文本2, 击退模式2, 增加击退有无2, 固定方向2, 击退参数3, 击退参数4, 火龙方式2, 0f, 0f, 0f, 0.1f, 0f, "上下", 0, 2, "", 0, "暂无", "忍战李三技能3段");
				}
			}
		}
	}
}
