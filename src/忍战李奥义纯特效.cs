/*
 * Offers parameterless methods that shake the screen, invert the screen colour through the main
 * camera's RadialBlur, or spawn an attack box at the bound character's base position.
 */
using UnityEngine;

public class 忍战李奥义纯特效 : 纯特效脚本
{
	public void 屏幕震动()
	{
		战斗通用事件.Instance.屏幕抖动("", 3);
	}

	public void 屏幕反色()
	{
		Camera.main.GetComponent<RadialBlur>().反色(0.3f);
	}

	public void 攻击()
	{
		绑定角色.生成攻击框(new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y), "不跟随", new Vector2(10f, 4f), "", 绑定角色, new float[]
		{
			28f,
			32f
		}, 0.2f, 65, 2, "奥义", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "", "水平击退", 0, 1, 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, "", 0, 0, "打击", 0, "暂无", "忍战李");
	}

	/// <summary>
	/// Identical to 攻击 except for 200 instead of 65, 2 instead of 0 near the end, and the final
	/// label.
	/// </summary>
	public void 攻击1()
	{
		绑定角色.生成攻击框(new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y), "不跟随", new Vector2(10f, 4f), "", 绑定角色, new float[]
		{
			28f,
			32f
		}, 0.2f, 200, 2, "奥义", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "", "水平击退", 0, 1, 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, "", 0, 2, "打击", 0, "暂无", "忍战李奥义1");
	}
}
