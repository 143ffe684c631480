/*
 * Runs a selection screen where each side fills a nine-slot lineup held on 全局管理脚本.Instance. Slots
 * 0–2 hold ninja, 3–5 scrolls and 6–8 summons, and each slot stores an index into the matching
 * 预制体池 array; the checks here treat -1 as empty. Awake builds one reusable icon per entry of the
 * largest pool and wires the page and side buttons. Start caches the pools, and then 图标位置初始化
 * filters them once into the 可选 lists and refills the icons for the current page. Clicks and
 * random fills write lineup slots through 当前选择序号, which 继续选人 advances, and 是否可操作 blocks both while
 * either is running. Confirming checks how many slots are filled, then 记录阵容 stores the starting
 * characters and loads a battle scene after a fade.
 */
using FishNet;
using FishNet.Managing;
using FishNet.Transporting;
using FishNet.Transporting.Tugboat;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Text = UnityEngine.UI.Text;
using Transform = UnityEngine.Transform;

public class 选人界面脚本 : MonoBehaviour
{
   
   [Header("辅助数据")]
   public int 当前选择序号;
   /// <summary>
   /// [0] marks the own side's pick and [1] the enemy's. The active frame is parented to the chosen
   /// icon so it moves with it.
   /// </summary>
   public Transform[] 红蓝选框=new Transform[2];
   public Sprite[] 选择方提示图片组=new Sprite[2];
   public Animator[] 角色动态立绘=new Animator[2];
   public Button[] 切页按钮组 = new Button[5];
   public Button[] 己方已选按钮组 = new Button[10];
   public Button[] 敌方已选按钮组=new Button[10];
   public E_选择目标 选择目标;
   public E_选择方 选择方;
   /// <summary>
   /// Number of icons shown on the current page. Instances at or past this index are hidden by
   /// 图标位置初始化.
   /// </summary>
   int 当前页图标数;
   public int 显示数量;
   /// <summary>
   /// Starts false, so clicks do nothing until the first 图标位置初始化 sets it. 点击选人 and 全随机选人 clear it
   /// while they run, and 记录阵容 clears it with nothing here setting it back.
   /// </summary>
   private bool 是否可操作;
   
   [Header("绑定数据")] 
   public GameObject 可选图标;

   public Transform 图标组父物体;
   public Image 选择方提示图片;
   public Text[] 角色名文本;
   public TextMeshProUGUI 报错提示文本;
   public Button 退出按钮;
   public Button 确认按钮;
   public GameObject 敌方阵容面板;
   
   
   /// <summary>
   /// Each instance is named by its index, and 点击选人 parses that name back. The number is a position
   /// in the filtered 可选 list for the current page, not in the full pool.
   /// </summary>
   public GameObject[] 选项实例;
   public List<Button> 选项按钮;
   public Animator 场景淡出图片;
   
   /// <summary>
   /// Set to the size of the matching 可选 list when the filter scan reaches the 暂无 entry. It bounds
   /// the icons filled per page and the range of random draws.
   /// </summary>
   [SerializeField]private int 最大忍者序号;
   [SerializeField]private int 最大秘卷序号;
   [SerializeField]private int 最大通灵序号;
   
   /// <summary>
   /// Each entry is an index into the full pool array, kept in pool order. The lists are built
   /// once, guarded by 是否生成可选池.
   /// </summary>
   public List<int> 可选忍者池;
   public List<int> 可选秘卷池;
   public List<int> 可选通灵池;
   private 角色信息类[] 忍者总池;
   private 角色信息类[] 秘卷总池;
   private 角色信息类[] 通灵总池;
   private bool 是否生成可选池;
   
   [Header("音频音效")]
   public AudioSource 背景音乐;
   [Header("音频音效")]
   public AudioSource 按钮音效;
   
   public Sprite 默认选项贴图;
   
   [Header("阵容数据")]
   public List<选项信息> 己方阵容数据;
   public List<选项信息> 敌方阵容数据;
   [Serializable]
   public class 选项信息
   {
      public string 图标名称;         
      public Sprite 图标贴图;      
      public GameObject 图标绑定对象;    
   }
   public enum E_选择方
   {
      己方,
      敌方
   }   
   public enum E_选择目标
   {
      角色,
      通灵,
      秘卷
   }

   private void Awake()
   {
      
      // Enough icons for the largest of the three pools, so every page can reuse the same
      // instances. For example, pools of 40, 25 and 30 entries give 40 icons.
      显示数量 =Mathf.Max(Mathf.Max(预制体池.Instance.忍者池.角色信息.Count(), 预制体池.Instance.秘卷池.角色信息.Count()), 预制体池.Instance.通灵池.角色信息.Count());
      
      选项实例=new GameObject[显示数量];
      //初始化显示最大图标, 并储存在List中
      for (int i = 0; i < 显示数量; i++)
      {
         GameObject 选项 =  Instantiate(可选图标,Vector3.zero,Quaternion.identity,图标组父物体);

         选项实例[i] = 选项;
         // The name is the only link from a clicked icon back to its index; 点击选人 reads it with
         // int.Parse.
         选项实例[i].name = i.ToString();
         // Indexing with i just after Add assumes 选项按钮 starts empty, so that element i is the
         // button just added.
         选项按钮.Add(选项实例[i].GetComponentInChildren<Button>());
         // 选项 is declared inside the loop, so each lambda captures its own icon rather than the
         // last one created.
         选项按钮[i].onClick.AddListener(()=>点击选人(选项));
      }

      // Page buttons 0–2 act only when the page really changes. They reset the offset to 0, move
      // the active frame to the first icon and refill the icons from the new category.
      切页按钮组[0].onClick.AddListener(() =>
      {
         if (选择目标 != E_选择目标.角色)
         {  
            选择目标 = E_选择目标.角色;
            当前选择序号 = 0;
            设置红蓝框位置();
            图标位置初始化();

         }
      });
      
      切页按钮组[1].onClick.AddListener(() =>
      {
         if (选择目标 != E_选择目标.秘卷)
         {
            选择目标 = E_选择目标.秘卷;
            当前选择序号 = 0;
            设置红蓝框位置();
            图标位置初始化();
         }
      });
      
      切页按钮组[2].onClick.AddListener(() =>
      {
         if (选择目标 != E_选择目标.通灵)
         {
            选择目标 = E_选择目标.通灵;
            当前选择序号 = 0;
            设置红蓝框位置();
            图标位置初始化();
         }
      });
      
      // Side buttons switch who is picking, swap the hint sprite and move the frames. They also
      // force the ninja page, but refill the icons only if the page was something else.
      切页按钮组[3].onClick.AddListener(() =>
      {
         
         if (选择方 != E_选择方.己方)
         {
            
            选择方 = E_选择方.己方;
            选择方提示图片.sprite= 选择方提示图片组[0];
            当前选择序号 = 0;
            设置红蓝框位置();
            if (选择目标 != E_选择目标.角色)
            {
               选择目标 = E_选择目标.角色;
               当前选择序号 = 0;
               设置红蓝框位置();
               图标位置初始化();

            }
         }
      });
      
      切页按钮组[4].onClick.AddListener(() =>
      {
         
         if (选择方 != E_选择方.敌方)
         {
            选择方 = E_选择方.敌方;
            选择方提示图片.sprite= 选择方提示图片组[1];
            当前选择序号 = 0;
            设置红蓝框位置();
            if (选择目标 != E_选择目标.角色)
            {
               选择目标 = E_选择目标.角色;
               当前选择序号 = 0;
               设置红蓝框位置();
               图标位置初始化();

            }
         }
      });
      
      
      // Slot 9 in each picked row is a random-fill button rather than a lineup slot; the lineup
      // uses only 0–8.
      己方已选按钮组[9].onClick.AddListener(()=>全随机选人("己方"));
      敌方已选按钮组[9].onClick.AddListener(()=>全随机选人("敌方"));

      
      

   }

   void Start()
   {
      // The pools must be cached before 图标位置初始化 and 已选按钮初始化, because both index into them.
      忍者总池 = 预制体池.Instance.忍者池.角色信息;
      秘卷总池 = 预制体池.Instance.秘卷池.角色信息;
      通灵总池 = 预制体池.Instance.通灵池.角色信息;
      
      图标位置初始化();

      // The name text's position is read as screen coordinates and turned into world space. Only x
      // is taken, so each portrait lines up horizontally under its name, keeps its own y and gets
      // z set to 0.
      角色动态立绘[0].gameObject.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(角色名文本[0].gameObject.transform.position).x,角色动态立绘[0].gameObject.transform.position.y,0);
      角色动态立绘[1].gameObject.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(角色名文本[1].gameObject.transform.position).x,角色动态立绘[1].gameObject.transform.position.y,0);

      已选按钮初始化();

      退出按钮.onClick.AddListener(返回主界面);
      确认按钮.onClick.AddListener(选人完成);
      
      
      
      // A global background volume of 0 stops the music from starting at all. Otherwise it scales
      // the inspector volume, so 0.8 × 0.5 gives 0.4.
      if (全局管理脚本.Instance.背景音量 != 0)
      {
         背景音乐.volume *= 全局管理脚本.Instance.背景音量;
         背景音乐.Play();
      }
      按钮音效.volume *= 全局管理脚本.Instance.音效音量;
      
      
      
      
      
      
      
      // Every visit to this screen resets both entry positions to 0 and replaces the carried-over
      // battle info with fresh objects.
      全局管理脚本.Instance.双方当前登场位 =new List<int>(){ 0, 0 };

      
      
      
      全局管理脚本.Instance.己方对战继承信息 = new();
      全局管理脚本.Instance.敌方对战继承信息 = new();
      
      
      


   } 
   
   
   void 已选按钮初始化()
   {
      
      
      
      
      
      // Without a second player, the side switches, the enemy portrait and name, and the enemy
      // lineup panel are hidden.
      if (全局管理脚本.Instance.是否有2p选人 == false)
      {
         切页按钮组[3].gameObject.SetActive(false);
         切页按钮组[4].gameObject.SetActive(false);
         选择方提示图片.gameObject.SetActive(false);
         角色动态立绘[1].gameObject.SetActive(false);
         角色名文本[1].gameObject.SetActive(false);
         敌方阵容面板.SetActive(false);
      }

      if (全局管理脚本.Instance.是否小队模式==false)
      {
         // Outside squad mode only slots 0, 3 and 6 stay visible, giving one ninja, one scroll and
         // one summon per side.
         for (int i = 0; i < 9; i++)
         {
            if (i != 0 && i != 3 && i != 6)
            {
               
               己方已选按钮组[i].gameObject.SetActive(false);
               敌方已选按钮组[i].gameObject.SetActive(false);
               
            }
         }
      }
      
      
      
      
      // Restores any lineup already stored globally, for example when this screen is entered
      // again, so the slot icons match the stored indices.
      for (int i = 0; i < 9; i++)
      {
         if (全局管理脚本.Instance.己方阵容[i] != -1)
         {
            // The slot number picks the pool: 0–2 ninja, 3–5 scroll, 6–8 summon.
            if (i <=2 )
            {
               己方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite = 忍者总池[全局管理脚本.Instance.己方阵容[i]].图标贴图;
            }
            else if (i<=5)
            {
               己方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite = 秘卷总池[全局管理脚本.Instance.己方阵容[i]].图标贴图;
            }
            else
            {
               己方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite = 通灵总池[全局管理脚本.Instance.己方阵容[i]].图标贴图;
            }

            // Only slot 0 drives the portrait and name, and only when its ninja has a bound object
            // to copy the animator from.
            if (i == 0 && 忍者总池[全局管理脚本.Instance.己方阵容[i]].图标绑定对象 != null)
            {
               // Every lowercase n in the display name becomes a line break, so a name stored as
               // "AnB" shows as "A" over "B".
               角色名文本[0].text = 忍者总池[全局管理脚本.Instance.己方阵容[i]].展示名称.Replace("n", "\n");
               角色动态立绘[0].runtimeAnimatorController =
                  忍者总池[全局管理脚本.Instance.己方阵容[i]].图标绑定对象.GetComponentInChildren<Animator>()
                     .runtimeAnimatorController;
               角色动态立绘[0].transform.localScale =
                  忍者总池[全局管理脚本.Instance.己方阵容[i]].图标绑定对象.GetComponentInChildren<Animator>()
                     .gameObject.transform.localScale;
               


               // "待机" must be a state in the controller copied from the bound object; otherwise
               // Play finds no state to enter.
               角色动态立绘[0].Play("待机");
            }
         }

         // Enemy slots are restored only when there is a second player, matching the hidden enemy
         // panel otherwise.
         if (全局管理脚本.Instance.敌方阵容[i] != -1 && 全局管理脚本.Instance.是否有2p选人)
         {
            if (i <= 2)
            {
               敌方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite =
                  忍者总池[全局管理脚本.Instance.敌方阵容[i]].图标贴图;
            }
            else if (i<=5)
            {
               敌方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite =
                  秘卷总池[全局管理脚本.Instance.敌方阵容[i]].图标贴图;
            }
            else
            {
               敌方已选按钮组[i].gameObject.GetComponentInChildren<UnityEngine.UI.Image>().sprite =
                  通灵总池[全局管理脚本.Instance.敌方阵容[i]].图标贴图;
            }

            if (i == 0 && 忍者总池[全局管理脚本.Instance.敌方阵容[i]].图标绑定对象 != null)
            {
               
               角色名文本[1].text = 忍者总池[全局管理脚本.Instance.敌方阵容[i]].展示名称.Replace("n", "\n");
               角色动态立绘[1].runtimeAnimatorController =
                  忍者总池[全局管理脚本.Instance.敌方阵容[i]].图标绑定对象.GetComponentInChildren<Animator>()
                     .runtimeAnimatorController;
               角色动态立绘[1].transform.localScale =
                  忍者总池[全局管理脚本.Instance.敌方阵容[i]].图标绑定对象.GetComponentInChildren<Animator>()
                     .gameObject.transform.localScale;
               
               角色动态立绘[1].Play("待机");
            }
         }
      }
   }
   
   
   /// <summary>
   /// Puts the active side's frame on the first icon and parks the other one. Callers run this
   /// before a page refill, which keeps the first icon at child 0.
   /// </summary>
   void 设置红蓝框位置()
   {
      if (选择方 == E_选择方.己方)
      {
         红蓝选框[0].position = 图标组父物体.GetChild(0).position;
         红蓝选框[0].SetParent(图标组父物体.GetChild(0));
         // The inactive frame is moved to world position (-300, 0, 0) and unparented, so it no
         // longer follows any icon.
         红蓝选框[1].position = new Vector3(-300, 0, 0);
         红蓝选框[1].SetParent(null);
      }
      else
      {
         红蓝选框[1].position = 图标组父物体.GetChild(0).position;
         红蓝选框[1].SetParent(图标组父物体.GetChild(0));
         红蓝选框[0].position = new Vector3(-300, 0, 0);
         红蓝选框[0].SetParent(null);
      }
  }

    void 点击选人(GameObject obj)
    {
       // While the flag is false, a second click is ignored until this one finishes.
       if (是否可操作)
       {
          是否可操作 = false;
          // For example, icon "4" on the scroll page selects 秘卷总池[可选秘卷池[4]].
          int 序号 = int.Parse(obj.name);
       
          if (选择方 == E_选择方.己方)
          {
              if (选择目标 == E_选择目标.角色)
              {
                  Debug.Log("选择：" +忍者总池[可选忍者池[序号]].图标名称);
                  // The stored value is the full-pool index, not the filtered position, because
                  // 已选按钮初始化 and 记录阵容 index the full arrays with it.
                  全局管理脚本.Instance.己方阵容[当前选择序号] = 可选忍者池[序号];
                  己方已选按钮组[当前选择序号].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 忍者总池[可选忍者池[序号]].图标贴图;
                  角色名文本[0].text = 忍者总池[可选忍者池[序号]].展示名称.Replace("n", "\n");
                  
                  if (忍者总池[可选忍者池[序号]].图标绑定对象 != null)
                  {
                     
                     角色动态立绘[0].runtimeAnimatorController =
                        忍者总池[可选忍者池[序号]].图标绑定对象.GetComponentInChildren<Animator>()
                           .runtimeAnimatorController;
                     角色动态立绘[0].transform.localScale =忍者总池[可选忍者池[序号]].图标绑定对象.GetComponentInChildren<Animator>()
                           .gameObject.transform.localScale;
               
                     角色动态立绘[0].Play("待机");
                  }
                  
                  
                  // Reparenting keeps the frame on this icon when the layout moves it.
                  红蓝选框[0].position = obj.GetComponent<Transform>().position;
                  红蓝选框[0].SetParent(obj.GetComponent<Transform>());
                  // Advances the offset so the next click fills the next slot of the same
                  // category.
                  继续选人();
              }
              else if (选择目标 == E_选择目标.秘卷)
              {
                  Debug.Log("选择：" + 秘卷总池[可选秘卷池[序号]].图标名称);
                  全局管理脚本.Instance.己方阵容[当前选择序号 + 3] = 可选秘卷池[序号];
                  己方已选按钮组[当前选择序号 + 3].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 秘卷总池[可选秘卷池[序号]].图标贴图;
                  
                  红蓝选框[0].position = obj.GetComponent<Transform>().position;
                  红蓝选框[0].SetParent(obj.GetComponent<Transform>());
                  继续选人();
              }
              else
              {
                  Debug.Log("选择：" +通灵总池[可选通灵池[序号]].图标名称);
                  全局管理脚本.Instance.己方阵容[当前选择序号 + 6] = 可选通灵池[序号];
                  己方已选按钮组[当前选择序号 + 6].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 通灵总池[可选通灵池[序号]].图标贴图;
                  
                  红蓝选框[0].position = obj.GetComponent<Transform>().position;
                  红蓝选框[0].SetParent(obj.GetComponent<Transform>());
                  继续选人();
              }
          }
          else
          {
              if (选择目标 == E_选择目标.角色)
              {
                  Debug.Log("选择：" +忍者总池[可选忍者池[序号]].图标名称);
                  全局管理脚本.Instance.敌方阵容[当前选择序号] = 可选忍者池[序号];
                  敌方已选按钮组[当前选择序号].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 忍者总池[可选忍者池[序号]].图标贴图;
                  角色名文本[1].text = 忍者总池[可选忍者池[序号]].展示名称.Replace("n", "\n");
                  
                  if (忍者总池[可选忍者池[序号]].图标绑定对象 != null)
                  {
                     
                     角色动态立绘[1].runtimeAnimatorController =
                        忍者总池[可选忍者池[序号]].图标绑定对象.GetComponentInChildren<Animator>()
                           .runtimeAnimatorController;
                     角色动态立绘[1].transform.localScale =忍者总池[可选忍者池[序号]].图标绑定对象.GetComponentInChildren<Animator>()
                        .gameObject.transform.localScale;
               
                     角色动态立绘[1].Play("待机");
                     
                  }
            
                  红蓝选框[1].position = obj.GetComponent<Transform>().position;
                  红蓝选框[1].SetParent(obj.GetComponent<Transform>());
                  继续选人();
              }
              else if (选择目标 == E_选择目标.秘卷)
              {
                  Debug.Log("选择：" + 秘卷总池[可选秘卷池[序号]].图标名称);
                  全局管理脚本.Instance.敌方阵容[当前选择序号 + 3] = 可选秘卷池[序号];
                  敌方已选按钮组[当前选择序号 + 3].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 秘卷总池[可选秘卷池[序号]].图标贴图;
                  
                  红蓝选框[1].position = obj.GetComponent<Transform>().position;
                  红蓝选框[1].SetParent(obj.GetComponent<Transform>());
                  继续选人();
              }
              else
              {
                  Debug.Log("选择：" +通灵总池[可选通灵池[序号]].图标名称);
                  全局管理脚本.Instance.敌方阵容[当前选择序号 + 6] = 可选通灵池[序号];
                  敌方已选按钮组[当前选择序号 + 6].GetComponentInChildren<UnityEngine.UI.Image>().sprite =通灵总池[可选通灵池[序号]].图标贴图;
                  
                  红蓝选框[1].position = obj.GetComponent<Transform>().position;
                  红蓝选框[1].SetParent(obj.GetComponent<Transform>());
                  继续选人();
              }
          }
          
          // Done last, after all the side effects, so the click cannot run again part way through.
          是否可操作 = true;
       }
    }

    void 继续选人()
    {
       // In squad mode the offset cycles 0→1→2→0 over three picks. In solo mode it stays at 0,
       // because only slot offset 0 is used.
       if (全局管理脚本.Instance.是否小队模式)
       {
          if (当前选择序号 < 2)
          {
             当前选择序号++;
          }
          else
          {
             当前选择序号 = 0;
          }

       }
       else 当前选择序号 = 0;
    }

    void 全随机选人(string 归属)
   {
      if (是否可操作)
      {
         是否可操作 = false;
         
         // The side string picks which global lineup, which row of slot buttons and which portrait
         // index (0 or 1) are filled.
         var 结果选取列表 = 归属 == "己方" ? 全局管理脚本.Instance.己方阵容 : 全局管理脚本.Instance.敌方阵容;
         var 结果按钮列表 = 归属 == "己方" ? 己方已选按钮组 : 敌方已选按钮组;
         int 方序号 = 归属 == "己方" ? 0 : 1;
         
         // One pick per category in solo mode, three in squad mode.
         int 每类数量=全局管理脚本.Instance.是否小队模式?3:1;
         //随机忍者

         List<int> 可选忍者序号 = 生成不重复随机索引(最大忍者序号, 每类数量);
         
         
         for (int i = 0; i < 每类数量; i++)
         {
            // The random number is a position in the filtered list, and it is turned into a
            // full-pool index before being stored.
            int 选取序列 = 可选忍者池[可选忍者序号[i]];
            结果选取列表[i] = 选取序列;
            结果按钮列表[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 忍者总池[选取序列].图标贴图;
            
            // Only the first random ninja updates the name and portrait, matching slot 0's role
            // elsewhere.
            if (i == 0)
            {
               角色名文本[方序号].text = 忍者总池[选取序列].展示名称.Replace("n", "\n");
               if (忍者总池[选取序列].图标绑定对象 != null)
               {
                  
                  var 立绘动画 = 忍者总池[选取序列].图标绑定对象.GetComponentInChildren<Animator>();
                  角色动态立绘[方序号].runtimeAnimatorController = 立绘动画.runtimeAnimatorController;
                  角色动态立绘[方序号].transform.localScale = 立绘动画.transform.localScale;
               
                  角色动态立绘[方序号].Play("待机");
            
               }

            }
            
         }

         // The three calls to 继续选人 move the offset three steps. In squad mode that is a full 0–2
         // cycle and leaves it where it began, for example 1→2→0→1; in solo mode it ends at 0.
         继续选人();

         //随机秘卷
         var 秘卷序列 = 生成不重复随机索引(最大秘卷序号, 每类数量);
         
         for (int i = 0; i < 每类数量; i++)
         {
            
            int 选取序列 = 可选秘卷池[秘卷序列[i]];
            结果选取列表[i+3] = 选取序列;
            结果按钮列表[i + 3].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 秘卷总池[选取序列].图标贴图;
         }
         继续选人();

         //随机通灵
         var 通灵随机序号 =生成不重复随机索引(最大通灵序号,每类数量);
         
         for (int i = 0; i < 每类数量; i++)
         {
            int 选取序列 = 可选通灵池[通灵随机序号[i]];
            结果选取列表[i+6] = 选取序列;
            结果按钮列表[i+6].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 通灵总池[选取序列].图标贴图;
         }
         继续选人();

         是否可操作 = true;
      }
   }

   /// <summary>
   /// Draws without repeats: it lists 0 to 总数−1 and moves a random element into the result on each
   /// pass. For example, 总数 5 and 取数 3 might give [3, 0, 4].
   /// </summary>
   List<int> 生成不重复随机索引(int 总数,int 取数)
   {
      List<int> 总池 = new(总数); 
      for (int n = 0; n < 总数; n++)
      {
         总池.Add(n);
      }
      
      List<int> result = new List<int>(取数);
      // When fewer entries exist than requested, the result is shorter than 取数. Callers index it
      // up to 每类数量, so a pool smaller than 3 throws in squad mode. Example: 总数 2, 取数 3 gives two
      // indices.
      int 选取数 = Mathf.Min(取数, 总数); // 不能超过池子大小

      for (int i = 0; i < 选取数; i++)
      {
         // The integer overload of Random.Range excludes its upper bound, so the index always
         // falls inside the shrinking list.
         int 随机索引 = Random.Range(0, 总池.Count);
         result.Add(总池[随机索引]);
         // Removing the drawn element is what keeps the results distinct.
         总池.RemoveAt(随机索引);
      }
      
      return result;
   }
   
   
   
   
   void 图标位置初始化()
   {
      
      
      

      //给池子分类
      if (!是否生成可选池)
      {
         // The first call fills the three filtered lists by scanning each full pool from index 0.
         for (int i = 0; i < 显示数量; i++)
         {
            // An entry named 暂无 ends the scan. The filtered count at that point becomes the page
            // size, and entries after it are never offered.
            if (忍者总池[i].图标名称 == "暂无")
            {
          Debug.Log("共"+可选忍者池.Count.ToString()+"个忍者");
               最大忍者序号 = 可选忍者池.Count();

               break;
            }
            else
            {
               //过滤未解锁角色
               if (忍者总池[i].图标名称 == "呆毛王" && !全局管理脚本.Instance.是否解锁玛修呆毛
                   || 忍者总池[i].图标名称 == "虚白" && !全局管理脚本.Instance.是否解锁虚白
                   || 忍者总池[i].图标名称 == "解斑" && !全局管理脚本.Instance.是否解锁解斑
                   || 忍者总池[i].图标名称 == "五条悟" && !全局管理脚本.Instance.是否解锁五条
                   || 忍者总池[i].图标名称 == "有马" && !全局管理脚本.Instance.是否解锁有马金木
                   || 忍者总池[i].图标名称 == "破面带土" && !全局管理脚本.Instance.是否解锁带土
                   || 忍者总池[i].图标名称 == "仙自" && !全局管理脚本.Instance.是否解锁仙自
                   || 忍者总池[i].图标名称 == "舍人" && !全局管理脚本.Instance.是否解锁舍人
                   || 忍者总池[i].图标名称 == "紫狗" && !全局管理脚本.Instance.是否解锁紫狗
                   || 忍者总池[i].图标名称 == "骨王" && !全局管理脚本.Instance.是否解锁骨王黑山羊
                   || 忍者总池[i].图标名称 == "创立柱间" && !全局管理脚本.Instance.是否解锁创立柱间
                   || 忍者总池[i].图标名称 == "绯流琥" && !全局管理脚本.Instance.是否解锁绯流琥
                   || 忍者总池[i].图标名称 == "迪奥" && !全局管理脚本.Instance.是否解锁承太郎迪奥
                   || 忍者总池[i].图标名称 == "Sans" && !全局管理脚本.Instance.是否解锁sans
                   || 忍者总池[i].图标名称 == "一式" && !全局管理脚本.Instance.是否解锁一式
                   || 忍者总池[i].图标名称 == "黑有马" && !全局管理脚本.Instance.是否解锁黑有马
                   || 忍者总池[i].图标名称 == "创立斑" && !全局管理脚本.Instance.是否解锁创立斑
                   || 忍者总池[i].图标名称 == "迪达拉" && !全局管理脚本.Instance.是否解锁迪达拉
                   || 忍者总池[i].图标名称 == "我爱罗" && !全局管理脚本.Instance.是否解锁我爱罗
                   || 忍者总池[i].图标名称 == "青水" && !全局管理脚本.Instance.是否解锁青水
                   || 忍者总池[i].图标名称 == "巅峰骨架" && 全局管理脚本.Instance.解锁巅峰骨架==false
                   || 忍者总池[i].图标名称 == "巅峰九鸣" && 全局管理脚本.Instance.解锁巅峰九鸣==false
                   || 忍者总池[i].图标名称 == "六道集结" && 全局管理脚本.Instance.玩法模式 == "无尽试炼" && 全局管理脚本.Instance.玩法模式细分 == "无尽小队"
                   || 忍者总池[i].图标名称 == "六道集结" && 全局管理脚本.Instance.玩法模式 == "强者挑战" && 全局管理脚本.Instance.玩法模式细分 == "强者小队"
                   || 忍者总池[i].图标名称 == "六道集结" && 全局管理脚本.Instance.玩法模式 == "忍界大战" && 全局管理脚本.Instance.是否有2p选人
                   || 忍者总池[i].图标名称 == "六道集结" && 全局管理脚本.Instance.是否解锁六道集结 ==false
                   || 忍者总池[i].图标名称 == "魔像"||忍者总池[i].图标名称 == "鼬大须佐"
                   ||忍者总池[i].图标名称=="龙卷" && !全局管理脚本.Instance.是否解锁龙卷饿狼
                   || 忍者总池[i].图标名称 == "承太郎" && !全局管理脚本.Instance.是否解锁承太郎迪奥
                   || 忍者总池[i].图标名称 == "千手柱间" && !全局管理脚本.Instance.是否解锁千手柱间
                   || 忍者总池[i].图标名称 == "忍战李" && !全局管理脚本.Instance.是否解锁忍战李
                   || 忍者总池[i].图标名称 == "黑呆毛" && !全局管理脚本.Instance.是否解锁黑呆
                   || 忍者总池[i].图标名称 == "假斑" && !全局管理脚本.Instance.是否解锁假斑
                   || 忍者总池[i].图标名称 == "小南"&& !全局管理脚本.Instance.是否解锁小南
                   || 忍者总池[i].图标名称 == "双刀一护"&& !全局管理脚本.Instance.是否解锁双刀一护
                   || 忍者总池[i].图标名称 == "赤瞳"&& !全局管理脚本.Instance.是否解锁赤瞳   
                   )
               {
                  // A locked entry is kept only in the player 忍术对战 modes or 测试模式. Since && binds
                  // tighter than ||, each name is tested against its own flag, and 魔像 and 鼬大须佐
                  // match with no flag.
                  if (全局管理脚本.Instance.玩法模式 == "忍术对战" && (全局管理脚本.Instance.玩法模式细分 == "玩家小队" ||
                      全局管理脚本.Instance.玩法模式细分 == "玩家单人") || 全局管理脚本.Instance.玩法模式 == "测试模式")
                  {
                     可选忍者池.Add(i); //存入下标
                  }


               }
               else
               {
                  可选忍者池.Add(i);
               }


            }
         }

         // The scroll pool uses the same sentinel scan and lock rule as the ninja pool.
         for (int i = 0; i < 显示数量; i++)
         {
            if (秘卷总池[i].图标名称 == "暂无")
            {
               最大秘卷序号 = 可选秘卷池.Count();
          Debug.Log("共"+可选秘卷池.Count.ToString()+"个秘卷");

               break;
            }
            else
            {
               if (秘卷总池[i].图标名称 == "朗枪" &&!全局管理脚本.Instance.是否解锁叉子
                   || 秘卷总池[i].图标名称 == "斩龙剑" &&!全局管理脚本.Instance.是否解锁剑风包
                   || 秘卷总池[i].图标名称 == "死亡笔记" &&!全局管理脚本.Instance.是否解锁夜神月
                   || 秘卷总池[i].图标名称 == "龙骨炮" &&!全局管理脚本.Instance.是否解锁艾斯龙炮
                   || 秘卷总池[i].图标名称 == "幻影剑" && !全局管理脚本.Instance.是否解锁幻影剑
                   || 秘卷总池[i].图标名称 == "备用" 
                  
                  )
               {
                  if (全局管理脚本.Instance.玩法模式 == "忍术对战" && (全局管理脚本.Instance.玩法模式细分 == "玩家小队" ||
                      全局管理脚本.Instance.玩法模式细分 == "玩家单人") || 全局管理脚本.Instance.玩法模式 == "测试模式")
                  {
                     可选秘卷池.Add(i); //存入下标
                  }

               }
               else
               {
                  可选秘卷池.Add(i);
               }
            }
         }

         // The summon pool uses the same sentinel scan and lock rule, with paired names sharing
         // one unlock flag.
         for (int i = 0; i < 显示数量; i++)
         {
            if (通灵总池[i].图标名称 == "暂无")
            {
               最大通灵序号 = 可选通灵池.Count();
          Debug.Log("共"+可选通灵池.Count.ToString()+"个通灵");

               break;
            }
            else
            {
               if (通灵总池[i].图标名称 == "新春熊猫" && !全局管理脚本.Instance.是否解锁新春熊猫
                   || 通灵总池[i].图标名称 == "新春木龙" && !全局管理脚本.Instance.是否解锁新春木龙
                   ||(通灵总池[i].图标名称=="谱尼"||通灵总池[i].图标名称=="索伦森") && !全局管理脚本.Instance.是否解锁谱尼
                   || (通灵总池[i].图标名称 == "贝利亚"||通灵总池[i].图标名称=="奶龙") && !全局管理脚本.Instance.是否解锁贝利亚
                   || 通灵总池[i].图标名称 == "花火" && !全局管理脚本.Instance.是否解锁花火
                   || 通灵总池[i].图标名称 == "通哥" &&!全局管理脚本.Instance.是否解锁通哥
                   || 通灵总池[i].图标名称 == "金木" && !全局管理脚本.Instance.是否解锁有马金木
                   || 通灵总池[i].图标名称 == "赛迦" && !全局管理脚本.Instance.是否解锁赛迦
                   || 通灵总池[i].图标名称 == "黑山羊" && !全局管理脚本.Instance.是否解锁骨王黑山羊
                   || 通灵总池[i].图标名称 == "波奇酱" && !全局管理脚本.Instance.是否解锁波奇
                   || 通灵总池[i].图标名称 == "艾斯利尔" && !全局管理脚本.Instance.是否解锁艾斯龙炮
                   || 通灵总池[i].图标名称 == "队长" && !全局管理脚本.Instance.是否解锁队长
                   || 通灵总池[i].图标名称 == "亚古兽" && !全局管理脚本.Instance.是否解锁亚古兽
                   || 通灵总池[i].图标名称 == "星空饿狼" && !全局管理脚本.Instance.是否解锁龙卷饿狼
                   || 通灵总池[i].图标名称 == "皮卡丘" && !全局管理脚本.Instance.是否解锁皮卡丘
                   || 通灵总池[i].图标名称 == "玛修" && !全局管理脚本.Instance.是否解锁玛修呆毛
                   || 通灵总池[i].图标名称 == "卡提" && !全局管理脚本.Instance.是否解锁卡提
                   || 通灵总池[i].图标名称 == "夜神月" && !全局管理脚本.Instance.是否解锁夜神月
                   || 通灵总池[i].图标名称 == "织姬" && !全局管理脚本.Instance.是否解锁织姬
                   || 通灵总池[i].图标名称 == "奶蛙" && !全局管理脚本.Instance.是否解锁奶蛙
                   || 通灵总池[i].图标名称 == "骷髅骑士"&&!全局管理脚本.Instance.是否解锁剑风包
                  )
               {
                  if (全局管理脚本.Instance.玩法模式 == "忍术对战" && (全局管理脚本.Instance.玩法模式细分 == "玩家小队" ||
                      全局管理脚本.Instance.玩法模式细分 == "玩家单人") ||全局管理脚本.Instance.玩法模式=="测试模式")
                  {
                     可选通灵池.Add(i); //存入下标
                  }

               }
               else
               {
                  可选通灵池.Add(i);
               }
            }
         }

         // Set after all three lists are built, so later page switches only refill the icons.
         是否生成可选池 = true;

      }


      //在图标组内添加角色头像
      if (选择目标 == E_选择目标.角色)
      {
         // Fills the first 最大忍者序号 icons from the filtered list. Positions match the icon names
         // parsed by 点击选人.
         for (int i = 0; i < 最大忍者序号; i++)
         {
            // An entry without a sprite shows 默认选项贴图 instead of keeping the previous page's image.
            if (忍者总池[可选忍者池[i]].图标贴图 != null)
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 忍者总池[可选忍者池[i]].图标贴图;
            }
            else
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 默认选项贴图;
            } 
         }

         当前页图标数 = 最大忍者序号;


      }

      if (选择目标 == E_选择目标.秘卷)
      {
         for (int i = 0; i < 最大秘卷序号; i++)
         {
            if (秘卷总池[可选秘卷池[i]].图标贴图 != null)
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 秘卷总池[可选秘卷池[i]].图标贴图;
            }
            else
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 默认选项贴图;
            }
         }

         当前页图标数 = 最大秘卷序号;


      }

      if (选择目标 == E_选择目标.通灵)
      {
         for (int i = 0; i < 最大通灵序号; i++)
         {
            if (通灵总池[可选通灵池[i]].图标贴图 != null)
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 通灵总池[可选通灵池[i]].图标贴图;
            }
            else
            {
               选项实例[i].GetComponentInChildren<UnityEngine.UI.Image>().sprite = 默认选项贴图;
            }
         }

         当前页图标数 = 最大通灵序号;


      }

      // Icons left over from a longer page are hidden. For example, with 40 instances and 25
      // scrolls, instances 25–39 are turned off.
      for (int i = 0; i < 显示数量; i++)
      {
         if (i >= 当前页图标数)
         {
            选项实例[i].SetActive(false);
         }
         else
         {
            选项实例[i].SetActive(true);
         }
      }

      // Enables input for the first time after Start's call, and again after each page refill.
      是否可操作 = true;
      
      
   }

   void 返回主界面()
   {
      if (全局管理脚本.Instance.玩法模式 == "忍术对战")
      {
         if (全局管理脚本.Instance.玩法模式细分 == "玩家小队" || 全局管理脚本.Instance.玩法模式细分 == "玩家单人")
         {
            // Player battle modes set all nine slots of both sides to 0 before leaving. The counts
            // in 选人完成 treat 0 as a filled slot holding pool entry 0.
            for (int i = 0; i < 9; i++)
            {
               全局管理脚本.Instance.己方阵容[i] = 0;
               全局管理脚本.Instance.敌方阵容[i] = 0;
            }
         }
      }

      SceneManager.LoadScene("主界面");



   }

   /// <summary>
   /// Counts filled slots and calls 记录阵容 only when the required sides are full.
   /// </summary>
   void 选人完成()
   {    
      int 己方阵容人数 = 0;
      int 敌方阵容人数 = 0;
            if (全局管理脚本.Instance.是否小队模式)
      {
         for (int i = 0; i < 9; i++)
         {
            if (全局管理脚本.Instance.己方阵容[i] != -1)
            {
               己方阵容人数 += 1;
            }
            if (全局管理脚本.Instance.敌方阵容[i] != -1)
            {
               敌方阵容人数 += 1;
            }
         }

      }
      else
      {
         // Solo mode counts only slots 0, 3 and 6. For example, values 5, 2 and -1 there give a
         // count of 2, which is short of 3.
         for (int i = 0; i < 3; i++)
         {
            
            if (全局管理脚本.Instance.己方阵容[3*i] != -1)
            {
               己方阵容人数 += 1;
            }
            if (全局管理脚本.Instance.敌方阵容[3*i] != -1)
            {
               敌方阵容人数 += 1;
            }
         }
      }
            
      // Without a second player, only the own side is checked, and a shortfall is only logged.
      // With two players, both sides must be full and the shortfall is shown in 报错提示文本.
      if (全局管理脚本.Instance.是否有2p选人 == false)
      {
         if (全局管理脚本.Instance.是否小队模式==false)
         {
            if (己方阵容人数 == 3)
            {
               记录阵容();
            }
            else
            {
               
               Debug.Log("上阵人数不足！！");
            }
         }
         else
         {
            if (己方阵容人数 == 9)
            {
               记录阵容();
            }
            else
            {
               
               Debug.Log("上阵人数不足！！");
            }
         }

      }
      else
      {
         if (全局管理脚本.Instance.是否小队模式 == false)
         {
            if (己方阵容人数 == 3 && 敌方阵容人数 == 3)
            {  
               记录阵容();
            }
            else
            {

               报错提示文本.text = ("上阵人数不足！");
            }
         }
         else
         {
            if (己方阵容人数 == 9 && 敌方阵容人数 == 9)
            {  
               记录阵容();
            }
            else
            {

               报错提示文本.text = ("上阵人数不足！");
            }
         }
      }
            
            
            
   }

   void 记录阵容()
   {
      // Input stays off from here on, so no pick can change the lineup during the fade.
      是否可操作 = false;
      报错提示文本.text =("战斗即将开始！");
      

      // Slot 0 must hold a valid ninja index here, which 选人完成 has already checked. Its bound
      // object becomes the starting character.
      全局管理脚本.Instance.己方登场角色 = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[0]].图标绑定对象;
      // The enemy starting character is cleared when enemy slot 0 is empty, for example in solo
      // games without a second player.
      if (全局管理脚本.Instance.敌方阵容[0] != -1)
      {
         全局管理脚本.Instance.敌方登场角色 = 预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.敌方阵容[0]]
            .图标绑定对象;
      }
      else
      {
         全局管理脚本.Instance.敌方登场角色 = null;
      }

      Debug.Log ("选人完成！"); 
      GetComponent<AudioSource>().volume=全局管理脚本.Instance.音效音量;
      GetComponent<AudioSource>().Play();
      场景淡出图片.Play("关门");
      // The wait of 2.5 s lets the sound and the 关门 animation play before the scene changes.
      StartCoroutine(WaitTimeSeconds(2.5f));
      
      
      IEnumerator WaitTimeSeconds(float time)
      {
         yield return new WaitForSeconds(time);
         // 演练模式 and 测试模式 go straight to the shared battle scene, and every other mode goes through
         // the loading scene first.
         if (全局管理脚本.Instance.玩法模式 != "演练模式"&& 全局管理脚本.Instance.玩法模式 != "测试模式")
         {
            SceneManager.LoadScene("战斗加载场景");
         }
         else
         {
            SceneManager.LoadScene("通用战斗场景");
            
         }
      }


   }

   /// <summary>
   /// Removes the two method-group listeners registered in Start. A method group of the same method
   /// on the same instance produces an equal delegate, so RemoveListener finds them.
   /// </summary>
   void OnDisable()
   {
      退出按钮.onClick.RemoveListener(返回主界面);
      确认按钮.onClick.RemoveListener(选人完成);
   }
}
