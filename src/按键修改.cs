/*
 * Runs two key-binding screens: one sets the positions and scales of on-screen mobile buttons, the
 * other a 28-entry keyboard map shared by two players. 位置对应 holds the button transforms, and 位置
 * and 缩放 hold their saved offsets and scales at matching indexes. key holds slots 0–13 for 1P and
 * 14–27 for 2P, with defaults in 默认. 读取 loads both parts from SaveSystem and resets any part that
 * is too short, and 保存 writes both back. Update applies slider changes and OnGUI applies key
 * presses, each only while its screen is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;

public class 按键修改 : MonoBehaviour
{
    public GameObject 按键;
    public GameObject 按键1;
    public GameObject 返回按钮;
    public Text 放缩显示1;
    public Text 放缩显示2;
    public Slider 放缩调整;

    public List<RectTransform> 位置对应;
    public List<KeyCode> 默认;
    //手机
    List<Vector2> 位置;
    List<float> 缩放;

    //电脑
    List<KeyCode> key;

    /// <summary>
    /// Index into 位置对应 of the button being scaled, or -1 when none is selected.
    /// </summary>
    int 放缩选中 = -1;
    /// <summary>
    /// Slot 0–13 of the current player waiting for a key press, or -1 when no slot is selected.
    /// </summary>
    int 选择修改 = -1;
    /// <summary>
    /// 0 for 1P and 1 for 2P; picks the 14-key block of key as slot plus 14 times this value.
    /// </summary>
    int 按键选择方;
    
    void Start()
    {
        放缩选中 = -1;
        选择修改 = -1;
        按键选择方 = 0;
    }
    void Update()
    {
        if (按键.activeSelf)
        {
            if (放缩选中 >= 0)
            {
                放缩显示1.text = 位置对应[放缩选中].name;
                放缩显示2.text = ((int)(缩放[放缩选中] * 100)).ToString() + "%";

                // The slider is an offset from 0.5, so a slider value of 0.5 gives scale 1.0,
                // shown as 100%; 选择放缩 applies the reverse mapping.
                缩放[放缩选中] = 0.5f + 放缩调整.value;
                位置对应[放缩选中].localScale = new Vector2(缩放[放缩选中], 缩放[放缩选中]);
            }
            else
            {
                放缩调整.value = 0;
                放缩显示1.text = "放缩";
                放缩显示2.text = "放缩大小";
            }
        }
    }
    //进入修改手机按键设置
    public void 开()
    {
        返回按钮.SetActive(false);
        放缩调整.value = 0;
        按键.SetActive(true);
        选择放缩(-1);
        重置();
    }

    //退出修改手机按键设置
    public void 关()
    {
        返回按钮.SetActive(true);
        按键.SetActive(false);
    }

    //进入修改电脑按键设置
    public void 开1()
    {
        返回按钮.SetActive(false);
        选择修改 = -1;
        按键选择方 = 0;
        读取();
        高亮重置();
        按键1.SetActive(true);
    }

    //退出修改电脑按键设置
    public void 关1()
    {
        返回按钮.SetActive(true);
        选择修改 = -1;
        按键选择方 = 0;
        按键1.SetActive(false);
    }

    //保存按键数据
    public void 保存()
    {
        判断空(false);
        for(int i=0;i< 位置对应.Count;i++)
        {
            // Stored as the sum of the button's and its parent's local positions; 读取 subtracts the
            // parent's position again when restoring.
            位置[i] = 位置对应[i].localPosition + 位置对应[i].parent.localPosition;
            缩放[i] = 位置对应[i].localScale.x;
        }

        存档类键位 v = new 存档类键位() { 手机键位 = 位置, 手机按键缩放 = 缩放, 电脑按键 = key };
        SaveSystem.创建具体存档(v);
    }

    //读取按键数据
    public void 读取()
    {
        存档类键位 v = SaveSystem.读取键位存档();
        if (v != null)
        {
            位置 = v.手机键位;
            缩放 = v.手机按键缩放;
            key = v.电脑按键;
            // Data that is too short is replaced by defaults and saved before the loop below
            // applies it.
            if (位置.Count < 10 || 缩放.Count <10) 
            {
                重置();
                保存();
            }
            if (key.Count < 28)
            {
                重置2();
                保存();
            }

            for (int i = 0; i < 位置对应.Count; i++)
            {
                位置对应[i].localPosition = 位置[i] - (Vector2)位置对应[i].parent.localPosition;
                位置对应[i].localScale = new Vector2(缩放[i], 缩放[i]);
            }
        }
    }

    //重置手机按键默认位置
    public void 重置()
    {
        放缩选中 = -1;
        放缩调整.value = 0;
        判断空(true);
        for (int i = 0; i < 位置对应.Count; i++)
        {
            位置对应[i].localPosition = 位置[i];
            位置对应[i].localScale = new Vector2(缩放[i], 缩放[i]);
        }

    }

    public void 判断空(bool 是否强制重置)
    {
        if (是否强制重置||位置.Count<10 || 缩放.Count < 10)
        {
            位置 = new List<Vector2>();
            缩放 = new List<float>();
            for (int i = 0; i < 位置对应.Count; i++)
            {
                位置.Add(new Vector2(0, 0));

                // Only indexes 0–9 receive a default scale, which matches the 10-entry minimum
                // checked here and in 读取; every button starts at local position (0, 0).
                if (i == 0 || i == 1||i==3)
                {
                    缩放.Add(0.9f);
                }
                else if ( i == 2 || i == 8 || i == 9)
                {
                    缩放.Add(1f);
                }
                else if (i == 4 || i == 5 || i == 6 || i == 7)
                {
                    缩放.Add(0.8f);
                }
            }
        }
    }

    //重置当前玩家的电脑按键
    public void 重置1()
    {
        选择修改 = -1;
        
        for (int i = 0; i < 14; i++)
        {
            // Restores only the current player's 14 keys; for 2P that is indexes 14–27.
            key[i + 14 * 按键选择方] = 默认[i+14*按键选择方];
        }
        高亮重置();
    }


    //重置全部电脑按键
    public void 重置2()
    {
        选择修改 = -1;
        key = new List<KeyCode>();
        for (int i = 0; i < 默认.Count; i++)
        {
            key.Add(默认[i]);
        }
        高亮重置();
    }

    public void 选择放缩(int x)
    {
        放缩选中 = x;
        if (x >= 0) 放缩调整.value = 缩放[x] - 0.5f;
    }

    //选择键位
    public void 选择修改_(int x)
    {
        // Clicking the slot that is already selected deselects it.
        选择修改 = 选择修改 != x ? x : -1;
        高亮重置();
    }
    public void 高亮重置()
    {
        for (int i = 0; i < 按键1.transform.GetChild(0).childCount; i++)
        {
            按键1.transform.GetChild(0).GetChild(i).GetComponent<Image>().color = i == 选择修改 ? Color.yellow : Color.white;
            // Each child of 按键1's first child is a slot button, and that button's second child
            // holds its key label.
            按键1.transform.GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text= key[i+14*按键选择方].ToString();
        }
        按键1.transform.GetChild(2).GetComponent<Text>().text = 按键选择方 == 0 ? "1P玩家" : "2P玩家";
    }

    public void 切换选择方()
    {
        按键选择方 = 按键选择方 != 0 ? 0 : 1;
        选择修改 = -1;
        高亮重置();
    }

    //返回主界面
    public void 返回主界面()
    {
        SceneManager.LoadScene("主界面");
    }

    private void OnGUI()
    {
        if(按键1.activeSelf)
        {
            if (选择修改 != -1)
            {
                Event e = Event.current;//获取Event，这是一个系统类
                // Any key event binds the selected slot and ends the selection; the change stays
                // in memory until 保存 runs.
                if (e.isKey )
                {
                    if (按键选择方 == 0)
                        key[选择修改] = e.keyCode;
                    if (按键选择方 == 1)
                        key[选择修改 + 14] = e.keyCode;
                    选择修改 = -1;
                    高亮重置();
                }
            }
        }
    }
}
