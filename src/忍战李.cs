/*
 * Runs one fighter's moves as a string-keyed state machine on top of Character. The input handlers
 * (使用普攻, 使用一技能, 使用二技能, 使用奥义) check 受击状态, 攻击状态 and the combo timers, then pick a stage through
 * 攻击转阶段. A动画事件 then carries out each stage frame by frame: dashes, hitboxes, grab boxes, effects
 * and sounds. 命中回调 and 抓取回调 write 普攻命中, 一技能抓取, 奥义命中 and 奥义抓取, and later frames and handlers read
 * these back; the callbacks also add 当前能量. Update shows icons and bars, drains energy while
 * enhanced, and refills a two-charge pool for the second skill, while 困难人机自定义 drives the same
 * handlers for computer control.
 */
using System;
using System.Linq;
using UnityEngine;
using Coffee.UIExtensions;
using UnityEngine.SocialPlatforms.GameCenter;
using 多角色专用;
public class 忍战李 : Character
{
	/// <summary>
	/// Cooldown given to 技能冷却 whenever a first-skill stage or the finisher reached from 三技能4段
	/// starts.
	/// </summary>
	public float cd1;

	/// <summary>
	/// Size of one second-skill charge. 二技能能量 holds up to cd2 * 2, so two charges, and each dash
	/// spends cd2.
	/// </summary>
	public float cd2;

	/// <summary>
	/// Cooldown given to 技能冷却 by every 使用奥义 branch.
	/// </summary>
	public float cd3;

	/// <summary>
	/// Picks the air or ground variant in 使用二技能 and 使用奥义. Nothing in this class assigns it.
	/// </summary>
	public bool iskong;

	/// <summary>
	/// Gate for the finisher branches in 使用一技能 and 使用奥义. Nothing in this class assigns it.
	/// </summary>
	public bool 大招可接;

	/// <summary>
	/// Enhanced state. Update turns it on at full energy and off when energy drains to zero. While
	/// on, hits add 4.5 instead of 3, finishers use 奥义2, and 一技能3段 shows a filter.
	/// </summary>
	public bool 是否强化;

	/// <summary>
	/// Target of the latest hit tagged "忍战李普攻标记", stored by 命中回调. 普攻2段 frame 0 teleports next to
	/// it, and 使用普攻 allows 普攻5段 only while it is set.
	/// </summary>
	public Character 普攻命中;

	/// <summary>
	/// Target chosen by the range search in 一技能4段, 三技能4段, 奥义1 and 奥义2. Each of those searches
	/// clears it first, and the next frame repositions toward it.
	/// </summary>
	public Character 一技能追踪敌方;

	/// <summary>
	/// Character caught by the finisher grab, stored by 抓取回调. The finisher's frame 0 copies its
	/// sprite into the cut-in effect.
	/// </summary>
	public Character 奥义抓取;

	/// <summary>
	/// Second-skill charge pool. It refills at 1 per second up to cd2 * 2 and is held full while
	/// enhanced.
	/// </summary>
	private float 二技能能量;

	/// <summary>
	/// 0.3 s window opened by 一技能1段. While it is positive, 使用二技能 branches into 一技能4段 instead of a
	/// plain dash.
	/// </summary>
	private float 组合技1;

	/// <summary>
	/// 0.35 s window opened by 三技能1段. While it is positive, 使用二技能 branches into 三技能4段.
	/// </summary>
	private float 组合技2;

	/// <summary>
	/// Base position when 一技能1段 starts. The frame 3 hitbox is anchored here, and 命中回调 pushes
	/// targets relative to it.
	/// </summary>
	private Vector2 一技能位置;

	/// <summary>
	/// Makes the 忍战李6a hit effect spawn once per 6a1 hit. Frame 5 sets it true, a 6a1 hit clears
	/// it, and the first 6a hit after that spawns the effect and sets it again.
	/// </summary>
	private bool 普攻6a;

	/// <summary>
	/// Cleared when 一技能3段 starts and set by 抓取回调. It decides whether frames 8 and 9 follow up with
	/// grabs or frame 10 replays the stage.
	/// </summary>
	private bool 一技能抓取;

	/// <summary>
	/// Cleared when 三技能1段 starts. It limits the extra dash in 命中回调 to the first 忍战李三技能1段 hit of
	/// each cast.
	/// </summary>
	private bool 三技能命中;

	/// <summary>
	/// Cleared at finisher frame 1 and set by a finisher grab. If it is still false at frame 5, the
	/// finisher is cancelled.
	/// </summary>
	private bool 奥义命中;

	/// <summary>
	/// Computer-only flag. Once set, each attack or 追击 tick calls 使用奥义 and returns. It is cleared
	/// by the finisher branch of 使用奥义 and by any other AI state.
	/// </summary>
	private bool 人机奥义;

	/// <summary>
	/// Short-lived camera filter from 一技能3段 frame 12, closed when 滤镜时间 runs out or at frame 13.
	/// </summary>
	private 纯特效脚本 滤镜;

	/// <summary>
	/// Filter created on entering the enhanced state (except for 影分身 control) and moved on with
	/// 特效转阶段 when energy runs out.
	/// </summary>
	private 纯特效脚本 强化滤镜;

	/// <summary>
	/// Seconds left for 滤镜. Update decrements it.
	/// </summary>
	private float 滤镜时间;

	/// <summary>
	/// Starts with a full pool (two charges) and pushes the skill and energy-bar icons to the UI.
	/// 奥义解锁点数 is zeroed after base.Start.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		二技能能量 = cd2 * 2f;
		显示UI脚本.Instance.技能图标更新(this, 角色控制方, 技能图标[0], 技能图标[1], 技能图标[2]);
		显示UI脚本.Instance.能量条图标更新(this, 角色控制方, 技能图标[3]);
		奥义解锁点数 = 0;
	}

	/// <summary>
	/// Pushes the icons again when this character becomes the active one.
	/// </summary>
	public override void 切换上场()
	{
		显示UI脚本.Instance.技能图标更新(this, 角色控制方, 技能图标[0], 技能图标[1], 技能图标[2]);
		显示UI脚本.Instance.能量条图标更新(this, 角色控制方, 技能图标[3]);
	}

	protected override void Update()
	{
		base.Update();
		// Shows the icon for the stage the next press would trigger. For example, right after
		// 一技能1段 the 2段 window is 3, so icon 4 shows; after 一技能2段 the 3段 window is open, so icon 5
		// shows. With no window open, icon 0 shows.
		int 一技能图标序号 = ((一技能3段可接计时 > 0f) ? 5 : ((一技能2段可接计时 > 0f) ? 4 : 0));
		int 三技能图标序号 = ((三技能3段可接计时 > 0f) ? 7 : ((三技能2段可接计时 > 0f) ? 6 : 2));
		显示UI脚本.Instance.技能图标更新(this, 角色控制方, 技能图标[一技能图标序号], 技能图标[1], 技能图标[三技能图标序号]);
		// Enters the enhanced state only at full energy and only while not being hit, so a full
		// bar gained while in hitstun waits until recovery.
		if (!是否强化 && 当前能量 >= 总能量 && 受击状态 == "无")
		{
			播放音效(26);
			是否强化 = true;
			Camera.main.GetComponent<RadialBlur>().波动(1f, 100f);
			if (角色控制方 != "影分身")
			{
				强化滤镜 = 生成纯特效(技能预制体[2], new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1f, 1f), (int)攻击方向.x, "忍战李滤镜3", "跟随相机", this).GetComponent<纯特效脚本>();
			}
		}
		// While enhanced, the second skill is never short of charges and energy drains at 18 per
		// second, except during time stop. For example, a 总能量 of 90 would last 5 seconds of
		// unpaused time.
		if (是否强化)
		{
			二技能能量 = cd2 * 2f;
			if (!是否时停)
			{
				当前能量 = Mathf.Max(0f, 当前能量 - Time.deltaTime * 18f);
			}
			if (当前能量 <= 0f)
			{
				是否强化 = false;
				if (强化滤镜)
				{
					强化滤镜.特效转阶段();
				}
			}
		}
		// The bar fraction is taken before this frame's refill. After 使用秘卷 it can briefly read
		// above 1, until the clamp on the next line brings the pool back to cd2 * 2.
		二技能黄条值 = 二技能能量 / (cd2 * 2f);
		二技能能量 = Mathf.Min(cd2 * 2f, 二技能能量 + Time.deltaTime);
		// 二技能禁用 is true exactly while less than one charge is stored. It is only written when it
		// has to change.
		if (二技能能量 >= cd2 && 二技能禁用)
		{
			二技能禁用 = false;
		}
		else if (二技能能量 < cd2 && !二技能禁用)
		{
			二技能禁用 = true;
		}
		// Combo windows for the 一技能4段 and 三技能4段 branches, floored at zero.
		组合技1 = Mathf.Max(0f, 组合技1 - Time.deltaTime);
		组合技2 = Mathf.Max(0f, 组合技2 - Time.deltaTime);
		// Bars use the longer open window divided by 3, because windows are set to 3 s, so a fresh
		// window reads 1.
		一技能黄条值 = Mathf.Max(一技能3段可接计时, 一技能2段可接计时) / 3f;
		奥义黄条值 = Mathf.Max(三技能3段可接计时, 三技能2段可接计时) / 3f;
		// When the timer runs out, the filter is moved on once and dropped. Later frames skip it
		// because 滤镜 is null.
		if (滤镜时间 > 0f)
		{
			滤镜时间 -= Time.deltaTime;
		}
		else
		{
			滤镜时间 = 0f;
			if (滤镜)
			{
				滤镜.特效转阶段();
				滤镜 = null;
			}
		}
		// 落地 is called every frame while idle and not being hit.
		if (受击状态 == "无" && 攻击状态 == "无")
		{
			落地();
		}
	}

	public override void 使用普攻()
	{
		// No normal-attack input is taken while being hit.
		if (受击状态 != "无")
		{
			return;
		}
		// The chain only starts from idle with 特殊形态 "暂无". 普攻命中 is reset so 普攻2段 only homes on a
		// target hit by this chain.
		if (攻击状态 == "无" && 特殊形态 == "暂无")
		{
			普攻可接 = false;
			普攻命中 = null;
			攻击转阶段("普攻1段", "普攻1段");
			return;
		}
		if (攻击状态 == "普攻1段" && 普攻可接)
		{
			普攻可接 = false;
			攻击转阶段("普攻2段", "普攻2段");
			return;
		}
		// The third hit can also follow a ground dash (二技能 or 二技能3), which lets a dash cancel
		// rejoin the chain.
		if ((攻击状态 == "普攻2段" || 攻击状态 == "二技能" || 攻击状态 == "二技能3") && 普攻可接)
		{
			普攻可接 = false;
			攻击转阶段("普攻3段", "普攻3段");
			return;
		}
		// The fourth hit also follows the air dash 二技能2. From there it passes 10 as the third
		// argument, vanishes for 0.2 s and calls 滞空. 普攻命中 is cleared here so the 5段 gate depends
		// only on 4段's own tagged hits.
		if ((攻击状态 == "普攻3段" || 攻击状态 == "二技能2") && 普攻可接)
		{
			普攻可接 = false;
			普攻命中 = null;
			if (攻击状态 == "二技能2")
			{
				定时消失(0.2f);
				播放音效(6, 7);
				攻击转阶段("普攻4段", "普攻4段", 10);
				滞空();
			}
			else
			{
				攻击转阶段("普攻4段", "普攻4段");
			}
		}
		else
		{
			// The fifth hit needs a target recorded by 4段 frames 7 or 8, which carry the 普攻标记 tag.
			// A whiffed 4段 ends the chain.
			if (攻击状态 == "普攻4段" && 普攻可接 && 普攻命中)
			{
				普攻可接 = false;
				攻击转阶段("普攻5段", "普攻5段");
				return;
			}
			if (攻击状态 == "普攻5段" && 普攻可接)
			{
				普攻可接 = false;
				攻击转阶段("普攻6段", "普攻6段");
			}
		}
	}

	public override void 使用一技能()
	{
		// Branch order sets priority: third stage, second stage, finisher, then a fresh first
		// stage. Pressing while a window is open always continues the chain, even if the cooldown
		// is running.
		if (受击状态 == "无" && (攻击状态 == "无" || 一技能可接) && 一技能3段可接计时 > 0f)
		{
			落地();
			一技能3段可接计时 = 0f;
			技能冷却("", cd1);
			一技能抓取 = false;
			攻击转阶段("一技能3段", "一技能3段");
		}
		else if (受击状态 == "无" && (攻击状态 == "无" || 一技能可接) && 一技能2段可接计时 > 0f)
		{
			落地();
			一技能3段可接计时 = 3f;
			一技能2段可接计时 = 0f;
			技能冷却("", cd1);
			攻击转阶段("一技能2段", "一技能2段");
		}
		else if (大招可接 && 当前动画名 == "三技能4段" && 当前奥义点数 >= 2 && (一技能冷却计时 == 0f || 一技能2段可接计时 > 0f || 一技能3段可接计时 > 0f))
		{
			技能冷却("", cd1);
			奥义抓取 = null;
			当前奥义点数 -= 2;
			一技能2段可接计时 = 0f;
			一技能3段可接计时 = 0f;
			if (是否强化)
			{
				攻击转阶段("奥义", "奥义2");
			}
			else
			{
				攻击转阶段("奥义", "奥义1");
			}
		}
		else
		{
			// A fresh first stage needs idle or cancel state and a zero cooldown.
			if (受击状态 != "无" || (攻击状态 != "无" && !一技能可接) || 一技能冷却计时 != 0f)
			{
				return;
			}
			落地();
			播放音效(12, 13);
			一技能2段可接计时 = 3f;
			// Stored for 一技能1段 frame 3 and for the push in 命中回调.
			一技能位置 = 底座位置.position;
			技能冷却("", cd1);
			// Opens the 0.3 s window for the 一技能4段 branch of 使用二技能.
			组合技1 = 0.3f;
			攻击转阶段("一技能1段", "一技能1段");
		}
	}

	public override void 使用二技能()
	{
		// Within 0.3 s of starting 一技能1段 and with a charge, the dash becomes 一技能4段. This branch
		// has no 受击状态 or cooldown check.
		if (组合技1 > 0f && 攻击状态 == "一技能1段" && 二技能能量 >= cd2)
		{
			二技能能量 -= cd2;
			攻击转阶段("一技能4段", "一技能4段");
			// This refresh, repeated in every dash branch, pushes any open first- or third-skill
			// window back to 3 s. A closed window stays closed, so dashing extends chains but
			// never opens one.
			if (一技能3段可接计时 > 0f)
			{
				一技能3段可接计时 = 3f;
			}
			else if (一技能2段可接计时 > 0f)
			{
				一技能2段可接计时 = 3f;
			}
			if (三技能3段可接计时 > 0f)
			{
				三技能3段可接计时 = 3f;
			}
			else if (三技能2段可接计时 > 0f)
			{
				三技能2段可接计时 = 3f;
			}
		}
		else if (组合技2 > 0f && 攻击状态 == "三技能1段" && 二技能能量 >= cd2)
		{
			变速解除();
			急停();
			二技能能量 -= cd2;
			攻击转阶段("三技能4段", "三技能4段");
			if (一技能3段可接计时 > 0f)
			{
				一技能3段可接计时 = 3f;
			}
			else if (一技能2段可接计时 > 0f)
			{
				一技能2段可接计时 = 3f;
			}
			if (三技能3段可接计时 > 0f)
			{
				三技能3段可接计时 = 3f;
			}
			else if (三技能2段可接计时 > 0f)
			{
				三技能2段可接计时 = 3f;
			}
		}
		else
		{
			// Ground dash with a 0.8 s cooldown on top of the charge cost.
			if (受击状态 == "无" && (攻击状态 == "无" || 二技能可接) && !iskong && 二技能能量 >= cd2 && 二技能冷却计时 == 0f)
			{
				变速解除();
				落地();
				技能冷却("二技能", 0.8f);
				二技能能量 -= cd2;
				// The cancel variant 二技能3, with 0.4 s invulnerability, is used when cancelling out
				// of a cancellable state other than 普攻1段 or a previous 二技能. For example, pressing
				// during 普攻2段 with 二技能可接 true gives 二技能3, and pressing from idle gives 二技能.
				if (二技能可接 && 攻击状态 != "普攻1段" && 攻击状态 != "二技能")
				{
					定时无敌(0.4f);
					攻击转阶段("二技能3", "二技能3");
				}
				else
				{
					攻击转阶段("二技能", "二技能");
				}
				if (一技能3段可接计时 > 0f)
				{
					一技能3段可接计时 = 3f;
				}
				else if (一技能2段可接计时 > 0f)
				{
					一技能2段可接计时 = 3f;
				}
				if (三技能3段可接计时 > 0f)
				{
					三技能3段可接计时 = 3f;
				}
				else if (三技能2段可接计时 > 0f)
				{
					三技能2段可接计时 = 3f;
				}
			}
			else if (受击状态 == "无" && (攻击状态 == "无" || 二技能可接) && iskong && 二技能能量 >= cd2 && 二技能冷却计时 == 0f)
			{
				变速解除();
				二技能能量 -= cd2;
				技能冷却("二技能", 0.8f);
				攻击转阶段("二技能2", "二技能2");
				if (一技能3段可接计时 > 0f)
				{
					一技能3段可接计时 = 3f;
				}
				else if (一技能2段可接计时 > 0f)
				{
					一技能2段可接计时 = 3f;
				}
				if (三技能3段可接计时 > 0f)
				{
					三技能3段可接计时 = 3f;
				}
				else if (三技能2段可接计时 > 0f)
				{
					三技能2段可接计时 = 3f;
				}
			}
		}
	}

	public override void 使用奥义()
	{
		// Third stage. In the air it passes 13 as start argument and calls 滞空(5.2). On the ground
		// it plays 三技能3段2. Both close both third-skill windows.
		if (受击状态 == "无" && (攻击状态 == "无" || 奥义可接) && 三技能3段可接计时 > 0f)
		{
			if (iskong)
			{
				攻击转阶段("三技能3段", "三技能3段", 13);
				滞空(5.2f);
			}
			else
			{
				攻击转阶段("三技能3段2", "三技能3段2");
			}
			三技能2段可接计时 = 0f;
			三技能3段可接计时 = 0f;
			技能冷却("", cd3);
		}
		else if (受击状态 == "无" && (攻击状态 == "无" || 奥义可接) && 三技能2段可接计时 > 0f)
		{
			落地();
			三技能3段可接计时 = 3f;
			技能冷却("", cd3);
			攻击转阶段("三技能2段", "三技能2段");
		}
		else if (大招可接 && 当前动画名 == "一技能4段" && 当前奥义点数 >= 2 && (奥义冷却计时 == 0f || 三技能2段可接计时 > 0f || 三技能3段可接计时 > 0f))
		{
			人机奥义 = false;
			奥义抓取 = null;
			落地();
			技能冷却("", cd3);
			三技能2段可接计时 = 0f;
			三技能3段可接计时 = 0f;
			当前奥义点数 -= 2;
			if (是否强化)
			{
				攻击转阶段("奥义", "奥义2");
			}
			else
			{
				攻击转阶段("奥义", "奥义1");
			}
		}
		else if (受击状态 == "无" && (攻击状态 == "无" || 奥义可接) && 奥义冷却计时 == 0f)
		{
			落地();
			播放音效(18);
			三技能命中 = false;
			二技能命中 = false;
			三技能2段可接计时 = 3f;
			技能冷却("", cd3);
			组合技2 = 0.35f;
			变速启动(移动速度);
			攻击转阶段("三技能1段", "三技能1段");
		}
	}

	/// <summary>
	/// Frame events are dispatched by animation name, except 一技能1段 and 三技能1段, which match 攻击状态,
	/// then by event index. Case order inside a switch has no effect, and indices not listed do
	/// nothing.
	/// </summary>
	public override void A动画事件(int 触发帧)
	{
		if (当前动画名 == "普攻1段")
		{
			switch (触发帧)
			{
			case 0:
				水平冲刺(0.3f, 25f, 14f);
				break;
			case 1:
				// Tagged 忍战李普攻标记, so a hit records the target that 普攻2段 frame 0 homes on.
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(5.27f, 1.5f), "普攻1段", this, new float[2] { 0f, 5f }, 0.2f, 180, 0, "普攻", "击飞", 4f, "空中受击1", "僵直", 0.5f, "地面受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 10f, 2f, "水平吸附", (int)攻击方向.x * 4, 0.1f, 20f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "忍战李普攻标记");
				break;
			case 2:
				播放音效(0, 1);
				break;
			}
		}
		else if (当前动画名 == "普攻2段")
		{
			switch (触发帧)
			{
			case 0:
				if (普攻命中)
				{
					// Snaps next to the recorded target only if its 无敌持续计时 is below 0 and it is
					// level with or ahead in the facing direction. The position is target.x − 3 ×
					// facing. For example, facing right with the target at x = 10 puts this
					// character at 7. Otherwise it teleports 3.5 forward.
					if (普攻命中.无敌持续计时 < 0f && ((攻击方向.x > 0f && 普攻命中.底座位置.position.x >= 底座位置.position.x) || (攻击方向.x < 0f && 普攻命中.底座位置.position.x <= 底座位置.position.x)))
					{
						底座位置.position = new Vector3(普攻命中.底座位置.position.x - 3f * 攻击方向.x, 普攻命中.底座位置.position.y, 0f);
						普攻命中 = null;
					}
					else
					{
						水平瞬移(3.5f);
					}
				}
				else
				{
					水平瞬移(3.5f);
				}
				break;
			case 1:
				水平冲刺(0.5f, 35f, 15f);
				break;
			case 2:
				定时消失(0.3f);
				break;
			case 3:
				水平冲刺(0.4f, 33f, 20f);
				break;
			case 4:
				生成攻击框(new Vector2(底座位置.position.x + 0.6f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(7f, 1.5f), "普攻1段", this, new float[2] { 0f, 5f }, 0.08f, 130, 0, "普攻", "击飞", 5f, "空中受击2", "僵直", 0.5f, "地面受击2", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 15f, 2f, "水平吸附", (int)攻击方向.x * 4, 0.2f, 20f, 0f, 0f, "单次", 1, 5, "打击", 1, "暂无", "忍战李");
				break;
			case 5:
				生成攻击框(new Vector2(底座位置.position.x + 1.54f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(5.27f, 1.5f), "普攻1段", this, new float[2] { 0f, 5f }, 0.08f, 140, 0, "普攻", "击飞", 4f, "空中受击1", "僵直", 0.5f, "地面受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 15f, 2f, "水平吸附", (int)攻击方向.x * 4, 0.1f, 20f, 0f, 0f, "单次", 1, 5, "打击", 1, "暂无", "忍战李");
				break;
			case 6:
				播放音效(2);
				break;
			}
		}
		else if (当前动画名 == "普攻3段")
		{
			switch (触发帧)
			{
			case 0:
				水平冲刺(0.5f, 25f, 5f);
				break;
			case 1:
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 0f, 5f }, 0.1f, 140, 0, "普攻", "击飞", 8f, "空中受击1", "击飞", 11f, "空中受击1", "击飞", 11f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 8f, 2f, "水平吸附", (int)攻击方向.x * 6, 0.2f, 10f, 0f, 0f, "单次", 3, 1, "打击", 1, "暂无", "忍战李");
				break;
			case 2:
				播放音效(3, 4, 5);
				break;
			}
		}
		else if (当前动画名 == "普攻4段")
		{
			switch (触发帧)
			{
			case 0:
				定时消失(0.2f);
				break;
			case 1:
				滞空();
				break;
			case 2:
				起跳(10f, -60f, 10f);
				break;
			case 3:
				水平冲刺(1.5f, 75f, 15f);
				break;
			case 4:
				急停();
				break;
			case 5:
				生成纯特效(技能预制体[0], 底座位置.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效1", "不跟随", this);
				break;
			case 6:
				// Of the three 4段 hitboxes, only frames 7 and 8 carry 忍战李普攻标记, so only those hits
				// unlock 普攻5段.
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 0f, 8f }, 0.1f, 70, 0, "普攻", "击落", 10f, "空中受击2", "僵直", 1f, "地面受击2", "暂无", 0f, "受击状态", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 5f, 2f, "水平吸附", (int)攻击方向.x * 6, 0.2f, 40f, 0f, 0f, "", 0, 100, "暂无", 0, "暂无", "忍战李");
				break;
			case 7:
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 0f, 8f }, 0.09f, 70, 0, "普攻", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 5f, 2f, "水平吸附", (int)攻击方向.x * 3, 0.1f, 20f, 0f, 0f, "", 1, 2, "打击", 1, "暂无", "忍战李普攻标记");
				break;
			case 8:
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 0f, 8f }, 0.03f, 70, 0, "普攻", "浮空", 1f, "空中受击2", "浮空", 1f, "空中受击2", "浮空", 1f, "空中受击2", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 5f, 2f, "水平吸附", (int)攻击方向.x * 4, 0.1f, 40f, 0f, 0f, "", 0, 0, "暂无", 0, "暂无", "忍战李普攻标记");
				break;
			case 9:
				战斗通用事件.Instance.屏幕抖动();
				break;
			case 10:
				播放音效(6, 7);
				break;
			}
		}
		else if (当前动画名 == "普攻5段")
		{
			switch (触发帧)
			{
			case 0:
				滞空(4f);
				break;
			case 1:
				水平冲刺(11f, 21f, 6f);
				break;
			case 2:
				起跳(10f, -25f, 10f);
				break;
			case 3:
				生成纯特效(技能预制体[0], base.transform.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效2", "跟随底座", this);
				break;
			case 4:
				定时消失(0.3f);
				break;
			case 5:
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 1f, 9f }, 0.1f, 100, 0, "普攻", "浮空", 5f, "空中受击1", "浮空", 5f, "空中受击1", "暂无", 5f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 8f, 2f, "水平吸附", (int)攻击方向.x * 5, 0.15f, 25f, 0f, 0f, "单次", 1, 3, "打击", 1, "暂无", "忍战李");
				break;
			case 6:
				生成攻击框(new Vector2(底座位置.position.x + 0.7f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 1f, 9f }, 0.1f, 100, 0, "普攻", "击飞", 11f, "空中受击1", "击飞", 11f, "空中受击1", "暂无", 0f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 15f, 2f, "水平吸附", (int)攻击方向.x * 9, 0.2f, 40f, 0.2f, 0f, "单次", 2, 3, "打击", 1, "暂无", "忍战李");
				break;
			case 7:
				// Teleports 4 forward, then calls both 角色翻转 and 自身翻转 to face back the way it came.
				水平瞬移(4f);
				角色翻转();
				自身翻转();
				break;
			case 8:
				播放音效(8, 9);
				break;
			}
		}
		else if (当前动画名 == "普攻6段")
		{
			switch (触发帧)
			{
			case 0:
				滞空(5f);
				break;
			case 1:
				水平瞬移(11f);
				角色翻转();
				自身翻转();
				break;
			case 2:
				起跳(10f, -25f, 10f);
				break;
			case 3:
				定时消失(0.3f);
				break;
			case 5:
				// Set before the 6a1 hitbox spawns. If 6a1 misses, the flag stays true and the
				// later 6a hits spawn no effect.
				普攻6a = true;
				生成攻击框(new Vector2(底座位置.position.x + 1.5f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(11f, 1.5f), "普攻1段", this, new float[2] { 0.5f, 10f }, 0.1f, 100, 0, "普攻", "击落", 19f, "空中受击2", "击落", 19f, "空中受击2", "击落", 19f, "空中受击2", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 10f, 2f, "水平吸附", (int)攻击方向.x * 9, 0.2f, 20f, 0f, 0f, "单次", 1, 1, "打击", 1, "暂无", "忍战李6a1");
				break;
			case 6:
				// 忍战李6a hits spawn 纯特效3 in 命中回调, but only after a 6a1 hit has cleared 普攻6a.
				生成攻击框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 1.5f), "普攻1段", this, new float[2] { 0f, 0.8f }, 0.2f, 230, 0, "普攻", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 1, 5f, 2f, "水平吸附", (int)攻击方向.x * 5, 0.2f, 20f, 0.2f, 0f, "两次", 3, 4, "打击", 1, "暂无", "忍战李6a");
				break;
			case 7:
				播放音效(10, 11);
				break;
			}
		}
		else if (当前动画名 == "二技能")
		{
			switch (触发帧)
			{
			case 0:
				四面瞬移(0f, 1.7f);
				break;
			case 1:
				水平冲刺(4.5f, 60f, 40f);
				break;
			case 2:
				水平冲刺(0.5f, 15f, 8f);
				break;
			case 3:
				定时消失(0.55f);
				break;
			case 4:
				定时无敌(0.18f);
				break;
			case 5:
				播放音效(21, 22);
				break;
			}
		}
		else if (当前动画名 == "二技能2")
		{
			// 二技能2 has no case 0. Its teleport is event 1.
			switch (触发帧)
			{
			case 1:
				四面瞬移(11f, 1.6f);
				break;
			case 2:
				滞空(5f);
				break;
			case 3:
				定时消失(0.3f);
				break;
			case 4:
				定时无敌(0.3f);
				break;
			case 5:
				起跳(10f, -25f, 10f);
				break;
			case 6:
				播放音效(21, 22);
				break;
			}
		}
		else if (当前动画名 == "二技能3")
		{
			switch (触发帧)
			{
			case 0:
				四面瞬移(9.5f, 1.6f);
				break;
			case 1:
				定时无敌(0.4f);
				break;
			case 2:
				播放音效(21, 22);
				break;
			}
		}
		else if (攻击状态 == "一技能1段")
		{
			switch (触发帧)
			{
			case 0:
				水平冲刺(4.8f, 60f, 40f);
				break;
			case 1:
				水平冲刺(0.8f, 16f, 8f);
				break;
			case 2:
				水平冲刺(0.4f, 13f, 9f);
				break;
			case 3:
				// Anchored at 一技能位置 and not following the body, so it lands where the cast began
				// even after the dashes. Tag 忍战李一技能 makes 命中回调 push targets.
				生成攻击框(new Vector2(一技能位置.x + 5.56f * 攻击方向.x, 一技能位置.y), "不跟随", new Vector2(15.5f, 2f), "普攻1段", this, new float[2] { 0f, 7f }, 0.1f, 120, 1, "一技能", "浮空", 2f, "空中受击1", "浮空", 2f, "空中受击1", "浮空", 2f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 10f, 2f, "水平吸附", (int)攻击方向.x * 7.04f, 0.1f, 50f, 0f, 0f, "", 0, 100, "打击", 1, "暂无", "忍战李一技能");
				break;
			case 4:
				// Tagged 忍战李三技能2段, which gives +9 energy in 命中回调.
				生成攻击框(new Vector2(底座位置.position.x + 1f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 2f), "普攻1段", this, new float[2] { 0f, 5f }, 0.1f, 200, 1, "一技能", "击飞", 11f, "空中受击1", "击飞", 13f, "空中受击1", "击飞", 13f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 10f, 2f, "水平吸附", (int)攻击方向.x * 2, 0.1f, 50f, 0f, 0f, "单次", 2, 2, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			}
		}
		else if (当前动画名 == "一技能2段")
		{
			switch (触发帧)
			{
			case 0:
				水平冲刺(0.5f, 15f, 8f);
				break;
			case 1:
				生成攻击框(new Vector2(底座位置.position.x + 2.33f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(9f, 2f), "普攻1段", this, new float[2] { 0f, 7f }, 0.1f, 50, 1, "一技能", "浮空", 4.4f, "空中受击1", "浮空", 4.4f, "空中受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 0f, 0f, "水平吸附", (int)攻击方向.x * 3, 0.1f, 50f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "忍战李");
				break;
			case 2:
				生成攻击框(new Vector2(底座位置.position.x + 2.33f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(9f, 2f), "普攻1段", this, new float[2] { 0f, 7f }, 0.1f, 50, 1, "一技能", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 0f, 0f, "水平吸附", (int)攻击方向.x * 3, 0.1f, 50f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "忍战李");
				break;
			case 3:
				播放音效(14);
				break;
			}
		}
		else if (当前动画名 == "一技能3段")
		{
			switch (触发帧)
			{
			case 0:
				水平冲刺(8f, 30f, 1000f);
				break;
			case 1:
				// Event 6 is handled in the middle; dispatch is by number, not by case position.
				起跳(2.8f, 10.5f, 0f);
				break;
			case 2:
				起跳(10f, -15f, 0f);
				break;
			case 3:
				水平冲刺(2f, 20f, 7f);
				break;
			case 6:
				起跳(3f, 5f, 0f);
				break;
			case 4:
				生成抓取框(new Vector2(底座位置.position.x, 底座位置.position.y), "跟随底座", new Vector2(7f, 2f), "一技能", this, new float[2] { 0f, 7f }, 0.2f, 250, 2, "一技能", 抓取是否对地: false, "忍战李一技能抓取", "跟随抓取", 1f, "抓取受击2", 1.5f, "忍战李一技能抓取1", (int)攻击方向.x * 1, "暂无", 2, 1, 10f, 20f, 0f, 0f, "单次", 2, 0, "打击", 1, "暂无", "暂无", "忍战李");
				break;
			case 5:
				Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
				生成攻击框(new Vector2(底座位置.position.x + 2.33f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(9f, 2f), "普攻1段", this, new float[2] { 0f, 8f }, 0.1f, 400, 1, "一技能", "击飞", 13f, "空中受击1", "击飞", 13f, "空中受击1", "击飞", 13f, "空中受击1", "击飞", 13f, "空中受击1", "忍战李一技能抓取", "水平击退", 1, 1, 15f, 2f, "", 0f, 0f, 0f, 0f, 0f, "两次", 2, 2, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			case 7:
				生成抓取框(new Vector2(底座位置.position.x + 5f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(14f, 2f), "二技能", this, new float[2] { 0f, 8f }, 0.2f, 30, 2, "一技能", 抓取是否对地: false, "忍战李一技能抓取1", "固定抓取", 5.3f, "抓取受击1", 0.5f, "忍战李一技能抓取1", (int)攻击方向.x * 5.2f, "暂无", 2, 1, 10f, 20f, 0f, 0f, "单次", 2, 3, "打击", 1, "暂无", "忍战李", "忍战李一技能抓取");
				break;
			case 8:
				// Frames 8 and 9 add follow-up grabs only after 抓取回调 reported 忍战李一技能抓取 for this
				// stage.
				if (一技能抓取)
				{
					生成抓取框(new Vector2(底座位置.position.x + 5.8f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(13f, 2f), "二技能", this, new float[2] { 0f, 7f }, 0.2f, 30, 2, "一技能", 抓取是否对地: false, "忍战李一技能抓取1", "固定抓取", 3f, "抓取受击1", 0.5f, "忍战李一技能抓取1", (int)攻击方向.x * 1.2f, "暂无", 2, 1, 10f, 20f, 0f, 0f, "单次", 1, 100, "", 1, "暂无", "忍战李");
				}
				break;
			case 9:
				if (一技能抓取)
				{
					生成抓取框(new Vector2(底座位置.position.x + 3.92f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 2f), "二技能", this, new float[2] { 0f, 7f }, 0.2f, 20, 2, "一技能", 抓取是否对地: false, "忍战李一技能抓取1", "固定抓取", 1f, "抓取受击1", 0.5f, "忍战李一技能抓取1", (int)攻击方向.x * -0.92f, "暂无", 2, 1, 10f, 20f, 0f, 0f, "单次", 2, 100, "", 1, "暂无", "忍战李");
				}
				break;
			case 10:
				// With no grab reported, the stage restarts via 攻击转阶段 with 88 as third argument.
				if (!一技能抓取)
				{
					攻击转阶段("一技能3段", "一技能3段", 88);
				}
				break;
			case 11:
				战斗通用事件.Instance.视野缩放(0.8f, 0.6f);
				break;
			case 12:
				// While enhanced, any earlier filter is moved on before a new camera-following one
				// replaces it. It lives 6 s, counted down in Update.
				if (是否强化)
				{
					if (滤镜)
					{
						滤镜.特效转阶段();
					}
					滤镜 = 生成纯特效(技能预制体[2], new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1f, 1f), (int)攻击方向.x, "忍战李滤镜1", "跟随相机", this).GetComponent<纯特效脚本>();
					滤镜时间 = 6f;
				}
				break;
			case 13:
				// Closes the filter early if it still exists when this event fires.
				if (是否强化 && 滤镜)
				{
					滤镜.特效转阶段();
					滤镜 = null;
				}
				break;
			case 14:
				播放音效(17);
				break;
			case 15:
				播放音效(15, 16);
				break;
			}
		}
		else if (当前动画名 == "一技能4段")
		{
			switch (触发帧)
			{
			case 0:
				定时消失(0.5f);
				break;
			case 1:
				定时无敌(0.2f);
				break;
			case 2:
			{
				一技能追踪敌方 = null;
				// Max and Min make the range work for either facing. For example, at x = 0 facing
				// left, the ends are 0.5 and −17, giving [−17, 0.5]. The first opposing character
				// found inside it with vertical gap under 1.5 is taken; array order decides, not
				// distance.
				float 追踪范围右端 = Mathf.Max(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 17f);
				float 追踪范围左端 = Mathf.Min(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 17f);
				// Only "己方" and "敌方" 角色归属 search for targets. Any other value leaves no target, so
				// frame 3 takes the 14-unit jump.
				if (角色归属 == "己方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "敌方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 1.5f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				else if (角色归属 == "敌方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "己方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 1.5f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				if (一技能追踪敌方)
				{
					一技能追踪敌方.卡肉(0.5f);
				}
				break;
			}
			case 3:
				// With a target, this character takes the target's facing and stands 3 units
				// behind it. For example, if the target faces left at x = 5, it ends at x = 8
				// facing left. Without a target, it jumps 14 forward and turns around.
				if (一技能追踪敌方)
				{
					if (一技能追踪敌方.攻击方向.x == 1f)
					{
						攻击方向.x = 1f;
						角色位置.rotation = new Quaternion(0f, 0f, 0f, 0f);
					}
					else if (一技能追踪敌方.攻击方向.x == -1f)
					{
						攻击方向.x = -1f;
						角色位置.rotation = new Quaternion(0f, 180f, 0f, 0f);
					}
					底座位置.position = new Vector3(一技能追踪敌方.底座位置.position.x - 3f * 攻击方向.x, 一技能追踪敌方.底座位置.position.y, 0f);
				}
				else
				{
					底座位置.position = new Vector3(底座位置.position.x + 14f * 攻击方向.x, 底座位置.position.y, 0f);
					if (攻击方向.x == -1f)
					{
						攻击方向.x = 1f;
						角色位置.rotation = new Quaternion(0f, 0f, 0f, 0f);
					}
					else if (攻击方向.x == 1f)
					{
						攻击方向.x = -1f;
						角色位置.rotation = new Quaternion(0f, 180f, 0f, 0f);
					}
				}
				break;
			case 4:
				Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
				战斗通用事件.Instance.屏幕抖动("", 3);
				生成攻击框(new Vector2(底座位置.position.x + 1.22f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(6f, 2f), "普攻1段", this, new float[2] { 0f, 8f }, 0.1f, 600, 1, "一技能", "击飞", 12f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 13f, "空中受击1", "", "水平击退", 1, 0, 0f, 0f, "", 0f, 0f, 0f, 0.25f, 0.1f, "两次", 3, 2, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			}
		}
		else if (攻击状态 == "三技能1段")
		{
			switch (触发帧)
			{
			case 0:
				变速解除();
				break;
			case 1:
				水平冲刺(3f, 85f, 32f);
				break;
			case 2:
				// Tag 忍战李三技能1段 gives +8 energy, and on the first hit of a cast an extra dash in
				// 命中回调.
				生成攻击框(new Vector2(底座位置.position.x + 0f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 2f), "普攻1段", this, new float[2] { 0f, 6f }, 0.2f, 400, 1, "二技能", "击飞", 10f, "空中受击1", "击飞", 13f, "空中受击1", "击飞", 13f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 8f, 2f, "水平吸附", (int)攻击方向.x * 6, 0.28f, 21f, 0f, 0f, "单次", 2, 2, "打击", 1, "暂无", "忍战李三技能1段");
				break;
			case 3:
				水平冲刺(1f, 25f, 9f);
				break;
			case 4:
				角色翻转();
				break;
			}
		}
		else if (当前动画名 == "三技能2段")
		{
			switch (触发帧)
			{
			case 1:
				水平冲刺(5f, 20f, 1000f);
				break;
			case 2:
				生成攻击框(new Vector2(底座位置.position.x + 0.3f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(4.5f, 2f), "普攻1段", this, new float[2] { 0f, 8f }, 0.15f, 390, 1, "二技能", "击飞", 10f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 8f, 2f, "水平吸附", (int)攻击方向.x * 5, 0.15f, 19f, 0.1f, 0f, "单次", 0, 2, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			case 3:
				起跳(6f, 24f, 0f);
				break;
			case 4:
				起跳(6f, -25f, 0f);
				break;
			case 5:
				落地();
				急停();
				break;
			case 6:
				水平冲刺(1f, 15f, 1f);
				break;
			case 7:
				战斗通用事件.Instance.屏幕抖动();
				break;
			case 8:
				生成纯特效(技能预制体[0], 底座位置.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效4", "不跟随", this);
				break;
			case 9:
				播放音效(19);
				break;
			}
		}
		else if (当前动画名 == "三技能3段" || 当前动画名 == "三技能3段2")
		{
			switch (触发帧)
			{
			case 0:
				滞空(5.2f);
				break;
			case 1:
				生成攻击特效(技能预制体[1], new Vector2(底座位置.position.x + 攻击方向.x * 0.1f, 底座位置.position.y), new Vector2(1f, 1f), (int)攻击方向.x, "忍战李技能1", this, 角色归属, "暂无", 0);
				break;
			case 2:
				生成攻击框(new Vector2(底座位置.position.x + 0.3f * 攻击方向.x, 底座位置.position.y), "跟随底座", new Vector2(9f, 2f), "", this, new float[2] { 3f, 12f }, 0.1f, 300, 1, "二技能", "击落", 5f, "空中受击1", "击飞", 13f, "空中受击1", "暂无", 0f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 12f, 3f, "水平吸附", (int)攻击方向.x * 7, 0.2f, 17f, 0f, 0f, "单次", 0, 2, "打击", 1, "暂无", "忍战李");
				break;
			case 3:
				水平冲刺(1f, 25f, 9f);
				break;
			case 4:
				水平冲刺(1f, -20f, 3f);
				break;
			case 5:
				起跳(6f, -25f, 0f);
				break;
			case 6:
				落地();
				急停();
				break;
			case 7:
				角色翻转();
				break;
			case 8:
				播放音效(20);
				break;
			}
		}
		else if (当前动画名 == "三技能4段")
		{
			switch (触发帧)
			{
			case 0:
				定时消失(0.5f);
				break;
			case 1:
				定时无敌(0.2f);
				break;
			case 2:
			{
				// Same search as 一技能4段 with a shorter 卡肉 of 0.3. Frame 3 differs: it keeps its own
				// y and facing.
				一技能追踪敌方 = null;
				float 追踪范围右端 = Mathf.Max(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 17f);
				float 追踪范围左端 = Mathf.Min(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 17f);
				if (角色归属 == "己方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "敌方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 1.5f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				else if (角色归属 == "敌方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "己方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 1.5f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				if (一技能追踪敌方)
				{
					一技能追踪敌方.卡肉(0.3f);
				}
				break;
			}
			case 3:
				if (一技能追踪敌方)
				{
					// Stands 1 unit short of the target along its own facing. For example, facing
					// right with the target at x = 10, it ends at 9. With no target it moves 13
					// forward.
					底座位置.position = new Vector3(一技能追踪敌方.底座位置.position.x - 1f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				else
				{
					底座位置.position = new Vector3(底座位置.position.x + 13f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				break;
			case 4:
				战斗通用事件.Instance.屏幕抖动();
				生成攻击框(new Vector2(底座位置.position.x + 1.22f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(6f, 2f), "普攻1段", this, new float[2] { 0f, 8f }, 0.1f, 600, 1, "二技能", "击飞", 12f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 13f, "空中受击1", "", "水平击退", 1, 1, 9f, 3f, "", 0f, 0f, 0f, 0f, 0f, "两次", 2, 2, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			}
		}
		else if (当前动画名 == "出场")
		{
			switch (触发帧)
			{
			case 0:
				播放音效(27, 28);
				break;
			}
		}
		else if (当前动画名 == "奥义1")
		{
			switch (触发帧)
			{
			case 0:
				// Puts 奥义抓取's SpriteRenderer sprite on the first child of the camera-following
				// cut-in. 奥义抓取 is the character stored by 抓取回调 from a "忍战李奥义抓取" grab.
				生成纯特效(技能预制体[3], new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1f, 1f), (int)攻击方向.x, "忍战李奥义1", "跟随相机", this).transform.GetChild(0)
					.GetComponent<SpriteRenderer>().sprite = 奥义抓取.GetComponent<SpriteRenderer>().sprite;
				break;
			case 1:
			{
				奥义命中 = false;
				一技能追踪敌方 = null;
				// Finisher search: range 0.5 behind to 7 ahead, vertical gap under 3. It is logged
				// to the console.
				float 追踪范围右端 = Mathf.Max(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 7f);
				float 追踪范围左端 = Mathf.Min(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 7f);
				Debug.Log(追踪范围右端);
				Debug.Log(追踪范围左端);
				if (角色归属 == "己方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "敌方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 3f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				else if (角色归属 == "敌方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "己方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 3f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				if (一技能追踪敌方)
				{
					一技能追踪敌方.卡肉(0.3f);
				}
				break;
			}
			case 2:
				if (一技能追踪敌方)
				{
					// Lands 2 units short of the target at its own height. With no target it moves
					// 7 forward.
					底座位置.position = new Vector3(一技能追踪敌方.底座位置.position.x - 2f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				else
				{
					底座位置.position = new Vector3(底座位置.position.x + 7f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				break;
			case 3:
				生成攻击框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "", this, new float[2] { 0f, 6f }, 0.2f, 400, 1, "奥义", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 10f, 2f, "水平吸附", 0, 0.1f, 20f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "忍战李三技能3段");
				break;
			case 4:
				// Grab tagged 忍战李奥义抓取. 抓取回调 sets 奥义命中 and 奥义抓取 when it reports a catch.
				生成抓取框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "二技能", this, new float[2] { 0f, 12f }, 0.2f, 350, 2, "奥义", 抓取是否对地: true, "忍战李奥义抓取1", "固定抓取", 30f, "抓取受击1", 15f, "", -2f * 攻击方向.x, "暂无", 2, 0, 0f, 0f, 0f, 0f, "单次", 2, 3, "打击", 1, "暂无", "忍战李三技能3段", "忍战李奥义抓取");
				break;
			case 5:
				// Without a reported grab, the finisher switches to 奥义取消 here, before the
				// 700-damage hit at event 7.
				if (!奥义命中)
				{
					攻击转阶段("奥义取消", "奥义取消");
				}
				break;
			case 6:
				生成抓取框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "二技能", this, new float[2] { 28f, 32f }, 0.2f, 200, 2, "奥义", 抓取是否对地: true, "忍战李奥义抓取1", "固定抓取", 1f, "抓取受击1", 6f, "忍战李奥义抓取1", -2f * 攻击方向.x, "暂无", 2, 0, 0f, 0f, 0f, 0f, "", 0, 3, "打击", 1, "暂无", "忍战李三技能3段");
				break;
			case 7:
				Camera.main.GetComponent<RadialBlur>().反色(0.15f);
				生成纯特效(技能预制体[0], 底座位置.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效5", "不跟随", this);
				战斗通用事件.Instance.屏幕抖动("", 3);
				// Tag 忍战李奥义1 adds +40 energy per hit in 命中回调, on top of the base gain.
				生成攻击框(new Vector2(底座位置.position.x, 底座位置.position.y), "不跟随", new Vector2(9f, 3f), "", this, new float[2] { 0f, 6f }, 0.2f, 700, 2, "奥义", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "忍战李奥义抓取1", "水平击退", 2, 1, 11f, 2f, "水平吸附", 0, 0f, 0f, 0f, 0f, "", 0, 0, "打击", 1, "暂无", "忍战李奥义1");
				break;
			case 8:
				起跳(4f, 17f, 3f);
				break;
			case 9:
				起跳(4f, -17f, 3f);
				break;
			case 10:
				水平冲刺(3f, -12f, 4f);
				break;
			case 11:
				急停();
				break;
			case 12:
				播放音效(23);
				break;
			case 13:
				播放音效(24);
				break;
			case 14:
				定时无敌(5.5f);
				break;
			}
		}
		else
		{
			// Reached for every unmatched name. Only 奥义2 continues, so other animations' events
			// are ignored.
			if (当前动画名 != "奥义2")
			{
				return;
			}
			switch (触发帧)
			{
			case 0:
				// Same cut-in as 奥义1, but the sprite goes on the grandchild (child 0 of child 0)
				// of the effect.
				生成纯特效(技能预制体[4], new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1f, 1f), (int)攻击方向.x, "忍战李奥义2", "跟随相机", this).transform.GetChild(0)
					.GetChild(0)
					.GetComponent<SpriteRenderer>().sprite = 奥义抓取.GetComponent<SpriteRenderer>().sprite;
				break;
			case 1:
			{
				奥义命中 = false;
				一技能追踪敌方 = null;
				float 追踪范围右端 = Mathf.Max(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 7f);
				float 追踪范围左端 = Mathf.Min(底座位置.position.x + 攻击方向.x * -0.5f, 底座位置.position.x + 攻击方向.x * 7f);
				Debug.Log(追踪范围右端);
				Debug.Log(追踪范围左端);
				if (角色归属 == "己方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "敌方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 3f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				else if (角色归属 == "敌方")
				{
					Character[] 所有角色 = UnityEngine.Object.FindObjectsOfType<Character>();
					for (int i = 0; i < 所有角色.Count(); i++)
					{
						if (所有角色[i].角色归属 == "己方" && 追踪范围左端 <= 所有角色[i].底座位置.position.x && 追踪范围右端 >= 所有角色[i].底座位置.position.x && Mathf.Abs(底座位置.position.y - 所有角色[i].底座位置.position.y) < 3f)
						{
							一技能追踪敌方 = 所有角色[i];
							break;
						}
					}
				}
				if (一技能追踪敌方)
				{
					一技能追踪敌方.卡肉(0.3f);
				}
				break;
			}
			case 2:
				if (一技能追踪敌方)
				{
					底座位置.position = new Vector3(一技能追踪敌方.底座位置.position.x - 2f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				else
				{
					底座位置.position = new Vector3(底座位置.position.x + 7f * 攻击方向.x, 底座位置.position.y, 0f);
				}
				break;
			case 3:
				// 奥义2 repeats 奥义1's event sequence with different numbers: tags 三技能2段 instead of
				// 三技能3段 (+9 not +14), a plain final-hit tag with no +40, a longer back-dash, and
				// 7.5 s invulnerability.
				生成攻击框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "", this, new float[2] { 0f, 6f }, 0.2f, 300, 1, "奥义", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 10f, 2f, "水平吸附", 0, 0.1f, 20f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			case 4:
				生成抓取框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "二技能", this, new float[2] { 0f, 12f }, 0.2f, 200, 2, "奥义", 抓取是否对地: true, "忍战李奥义抓取1", "固定抓取", 30f, "空中受击1", 15f, "", -2f * 攻击方向.x, "暂无", 2, 0, 0f, 0f, 0f, 0f, "单次", 2, 3, "打击", 1, "暂无", "忍战李三技能2段", "忍战李奥义抓取");
				break;
			case 5:
				if (!奥义命中)
				{
					攻击转阶段("奥义取消", "奥义取消");
				}
				break;
			case 6:
				生成抓取框(new Vector2(底座位置.position.x + 2f * 攻击方向.x, 底座位置.position.y), "不跟随", new Vector2(8f, 3f), "二技能", this, new float[2] { 28f, 32f }, 0.2f, 100, 2, "奥义", 抓取是否对地: true, "忍战李奥义抓取1", "固定抓取", 1f, "抓取受击1", 5f, "忍战李奥义抓取1", -2f * 攻击方向.x, "暂无", 2, 0, 0f, 0f, 0f, 0f, "", 0, 3, "打击", 1, "暂无", "忍战李三技能2段");
				break;
			case 7:
				Camera.main.GetComponent<RadialBlur>().反色(0.15f);
				Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
				生成纯特效(技能预制体[0], 底座位置.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效5", "不跟随", this);
				战斗通用事件.Instance.屏幕抖动("", 3);
				生成攻击框(new Vector2(底座位置.position.x, 底座位置.position.y), "不跟随", new Vector2(9f, 3f), "", this, new float[2] { 0f, 6f }, 0.2f, 700, 2, "奥义", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "击飞", 17f, "空中受击1", "忍战李奥义抓取1", "水平击退", 2, 1, 11f, 2f, "水平吸附", 0, 0f, 0f, 0f, 0f, "", 0, 0, "打击", 1, "暂无", "忍战李");
				break;
			case 8:
				起跳(4f, 17f, 3f);
				break;
			case 9:
				起跳(4f, -17f, 3f);
				break;
			case 10:
				水平冲刺(4f, -12f, 4f);
				break;
			case 11:
				急停();
				break;
			case 12:
				播放音效(23);
				break;
			case 13:
				播放音效(25);
				break;
			case 14:
				定时无敌(7.5f);
				break;
			}
		}
	}

	/// <summary>
	/// Along with the base reset, the dash pool is refilled to both charges.
	/// </summary>
	public override void 冷却重置()
	{
		base.冷却重置();
		二技能能量 = cd2 * 2f;
	}

	/// <summary>
	/// Adjusts the level set by base.霸体更新 from the current animation. Finishers are raised to at
	/// least 3, listed skill stages get 1 unless 是否霸体, and normal attacks drop any level of 1 or
	/// more to 0 unless 是否霸体. For example, in 普攻3段 with base giving 2, the level ends at 0.
	/// </summary>
	protected override void 霸体更新()
	{
		base.霸体更新();
		if (霸体等级 < 3 && (当前动画名 == "奥义1" || 当前动画名 == "奥义2"))
		{
			霸体等级 = 3;
		}
		if (霸体等级 != 1 && !是否霸体 && (当前动画名 == "一技能1段" || 当前动画名 == "一技能2段" || 当前动画名 == "一技能3段" || 当前动画名 == "二技能2" || 当前动画名 == "二技能" || 当前动画名 == "三技能1段" || 当前动画名 == "三技能2段" || 当前动画名 == "三技能3段" || 当前动画名 == "三技能4段" || 当前动画名 == "一技能4段" || 当前动画名 == "二技能3" || 当前动画名 == "三技能3段2"))
		{
			霸体等级 = 1;
		}
		if (霸体等级 < 1 || 是否霸体)
		{
			return;
		}
		if (!(当前动画名 == "普攻1段" || 当前动画名 == "普攻2段" || 当前动画名 == "普攻3段" || 当前动画名 == "普攻4段" || 当前动画名 == "普攻5段" || 当前动画名 == "普攻6段"))
		{
			return;
		}
		霸体等级 = 0;
	}

	public override void 使用秘卷()
	{
		if (绑定秘卷 == "复")
		{
			// With the 复 scroll, the extra checks here gate the effect. It adds one dash charge
			// before base.使用秘卷, then sets a 30 s cooldown after it. Above the cap, Update clamps
			// the pool back to cd2 * 2 on the next frame.
			if (受击状态 == "无" && (攻击状态 == "无" || 秘卷通灵可接) && 秘卷冷却计时 <= 0f && !是否时停)
			{
				二技能能量 += cd2 * 1f;
				base.使用秘卷();
				秘卷冷却计时 = 30f;
			}
		}
		else
		{
			base.使用秘卷();
		}
	}

	/// <summary>
	/// Every hit adds base energy (3, or 4.5 when enhanced), then the tag may add more. For
	/// example, an enhanced 三技能2段 hit gives 4.5 + 9 = 13.5. Tags not listed get only the base.
	/// </summary>
	public override void 命中回调(string 回调效果, Character 绑定角色, Character 命中目标)
	{
		if (是否强化)
		{
			当前能量 += 4.5f;
		}
		else
		{
			当前能量 += 3f;
		}
		// Records the target and returns, so normal-attack hits never get a bonus.
		if (回调效果 == "忍战李普攻标记")
		{
			普攻命中 = 命中目标;
			return;
		}
		if (回调效果 != "忍战李6a")
		{
			if (回调效果 != "忍战李6a1")
			{
				if (回调效果 != "忍战李一技能")
				{
					if (回调效果 != "忍战李三技能1段")
					{
						if (回调效果 != "忍战李三技能2段")
						{
							if (回调效果 != "忍战李三技能3段")
							{
								if (回调效果 == "忍战李奥义1")
								{
									当前能量 += 40f;
								}
							}
							else
							{
								当前能量 += 14f;
							}
						}
						else
						{
							当前能量 += 9f;
						}
					}
					else
					{
						if (!三技能命中)
						{
							水平冲刺(1f, 25f, 9f);
							三技能命中 = true;
						}
						当前能量 += 8f;
					}
				}
				else
				{
					当前能量 += 8f;
					// Only targets with 霸体等级 of 1 or less are pushed, and only toward the point 6
					// units ahead of 一技能位置. For example, with a cast at x = 0 facing right, a
					// target at x = 2 moves to 6, while one at 8 stays put.
					if (命中目标.霸体等级 <= 1)
					{
						float 推至位置 = 一技能位置.x + 攻击方向.x * 6f;
						float x = 命中目标.底座位置.position.x;
						if ((攻击方向.x > 0f && x < 推至位置) || (攻击方向.x < 0f && x > 推至位置))
						{
							命中目标.底座位置.position = new Vector2(推至位置, 命中目标.底座位置.position.y);
						}
					}
				}
			}
			else
			{
				普攻6a = false;
			}
		}
		else if (!普攻6a)
		{
			生成纯特效(技能预制体[0], 命中目标.底座位置.position, new Vector2(1f, 1f), (int)攻击方向.x, "忍战李纯特效3", "不跟随", this);
			普攻6a = true;
		}
	}

	/// <summary>
	/// Only the two grab tags checked here change state. Other grabs do nothing here.
	/// </summary>
	public override void 抓取回调(string 回调效果, Character 绑定角色, Character 命中目标)
	{
		if (回调效果 == "忍战李一技能抓取")
		{
			一技能抓取 = true;
		}
		else if (回调效果 == "忍战李奥义抓取")
		{
			奥义命中 = true;
			奥义抓取 = 命中目标;
		}
	}

	public override void 受击事件()
	{
		// Each hit taken adds 1.5 energy, with no cap applied in this method.
		当前能量 += 1.5f;
	}

	/// <summary>
	/// Computer control is chosen by 人机.人机状态. Apart from the 人机奥义 early return, several checks in
	/// one state can each fire in the same call.
	/// </summary>
	public override void 困难人机自定义(人机控制脚本 人机)
	{
		if (人机.人机状态 == "攻击")
		{
			if (人机奥义)
			{
				使用奥义();
				return;
			}
			// When both skills are ready, points are 3 or more and the target is within 13
			// horizontal and 1.8 vertical, it calls 使用一技能 then 使用二技能 in one call. If the first
			// starts 一技能1段, the second can take the 组合技1 branch into 一技能4段, and later calls to
			// 使用奥义 can reach the finisher.
			if (一技能冷却计时 == 0f && 奥义冷却计时 == 0f && 当前奥义点数 >= 3 && 人机.水平距离判断() <= 13f && 人机.竖直距离判断() <= 1.8f && 受击状态 == "无" && (攻击状态 == "无" || 一技能可接))
			{
				使用一技能();
				使用二技能();
				人机奥义 = true;
			}
			if ((一技能冷却计时 <= 0f || 一技能2段可接计时 > 0f || 一技能3段可接计时 > 0f) && 人机.水平距离判断() <= 9f && 人机.竖直距离判断() <= 1.5f)
			{
				使用一技能();
			}
			if ((奥义冷却计时 <= 0f || 三技能2段可接计时 > 0f || 三技能3段可接计时 > 0f) && 人机.水平距离判断() <= 9f && 人机.竖直距离判断() <= 1.5f)
			{
				使用奥义();
			}
			return;
		}
		if (人机.人机状态 == "追击")
		{
			if (人机奥义)
			{
				使用奥义();
				return;
			}
			if (一技能冷却计时 == 0f && 奥义冷却计时 == 0f && 当前奥义点数 >= 3 && 人机.水平距离判断() <= 13f && 人机.竖直距离判断() <= 1.8f && 受击状态 == "无" && (攻击状态 == "无" || 一技能可接))
			{
				使用一技能();
				使用二技能();
				人机奥义 = true;
			}
			// In 追击, a ready skill or open 3段 window is used at up to 12 units. The 2段 window gets
			// its own check at 9 units.
			if ((一技能冷却计时 <= 0f || 一技能3段可接计时 > 0f) && 人机.水平距离判断() <= 12f && 人机.竖直距离判断() <= 1.5f)
			{
				使用一技能();
			}
			if ((奥义冷却计时 <= 0f || 三技能2段可接计时 > 0f || 三技能3段可接计时 > 0f) && 人机.水平距离判断() <= 12f && 人机.竖直距离判断() <= 1.5f)
			{
				使用奥义();
			}
			if (一技能2段可接计时 > 0f && 人机.水平距离判断() <= 9f && 人机.竖直距离判断() <= 1.5f)
			{
				使用一技能();
			}
			if (二技能冷却计时 <= 0f && 二技能能量 >= cd2 && 人机.水平距离判断() <= 6f && 人机.竖直距离判断() <= 1.5f)
			{
				使用二技能();
			}
			// Follows a ground dash with 使用普攻, which goes into 普攻3段 when 普攻可接 allows.
			if (攻击状态 == "二技能" && 人机.水平距离判断() <= 6f && 人机.竖直距离判断() <= 1.8f)
			{
				使用普攻();
			}
			return;
		}
		if (人机.人机状态 == "走位")
		{
			// Repositioning drops any pending finisher attempt. It still dashes when close, and
			// from either dash it follows with a normal attack (普攻3段 or 普攻4段).
			人机奥义 = false;
			if (二技能冷却计时 <= 0f && 二技能能量 >= cd2 && 人机.水平距离判断() <= 6f && 人机.竖直距离判断() <= 1.5f)
			{
				使用二技能();
			}
			if ((攻击状态 == "二技能" || 攻击状态 == "二技能2") && 人机.水平距离判断() <= 4f && 人机.竖直距离判断() <= 1.8f)
			{
				使用普攻();
			}
		}
		else
		{
			人机奥义 = false;
		}
	}
}
