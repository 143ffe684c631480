/*
 * Turns pointer presses and drags on a ScrollRect into joystick readings. On each drag event the
 * pointer's screen position is mapped into this rect and the knob (content) is moved there. The
 * knob is then clamped to a radius that is recomputed from the background and knob sizes. From
 * that offset the code derives a normalized direction, a 0..1 deflection, a horizontal sign and an
 * angle in degrees. 摇杆方向 is then snapped to eight directions or quantized for 三百六十度, based on the
 * mode chosen in Start from the global setting. Lifting the pointer or ending the drag recentres
 * the knob and zeroes every output.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum E_摇杆移动模式
{
    八方向,
    三百六十度
}
/// <summary>
/// Joystick built on ScrollRect: the content rect is the knob, clamped to radius 摇杆可移动半径
/// around the centre.
/// </summary>
public class Stick : ScrollRect, IPointerDownHandler, IPointerUpHandler, IDragHandler
{

    public E_摇杆移动模式 摇杆模式;
    public Vector3 操作结果;
    protected float 摇杆可移动半径;

    public Vector2 摇杆原始方向;
    public Vector2 摇杆方向;
    public int 摇杆水平方向;

    public float 摇杆角度;
    public float 连按倒计数;

    public bool 是否双击摇杆;
    protected override void Start()
    {
        base.Start();
        // The radius is computed once here, and 更新摇杆 recomputes it on every event, so later layout
        // or scale changes are picked up.
        更新摇杆可移动半径();

        // A global setting of 1 selects 八方向; any other value falls through to 三百六十度.
        if (全局管理脚本.Instance.摇杆模式 == 1)
        {


            摇杆模式 = E_摇杆移动模式.八方向;
        }
        else
        {

            摇杆模式 = E_摇杆移动模式.三百六十度;

        }
    }


    public override void OnInitializePotentialDrag(PointerEventData e) //摇杆开始拖拽事件
    {
        base.OnInitializePotentialDrag(e);
        更新摇杆(e);
    }

    public override void OnDrag(PointerEventData e) //摇杆拖拽事件
    {
        base.OnDrag(e);
        更新摇杆(e);
    }

    // Taking the press is what sends the lift here, so a tap that starts no drag still recentres the
    // knob.
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        清空摇杆();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        清空摇杆();
    }


    void 更新摇杆(PointerEventData e)
    {
        更新摇杆可移动半径();
        Canvas canvas = GetComponentInParent<Canvas>();

        Vector2 localPoint;

        // For a Screen Space Overlay canvas, worldCamera is null, which this utility treats as
        // screen-space overlay.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
        GetComponent<RectTransform>(),
        e.position,
        canvas.worldCamera,
        out localPoint
    );

        content.anchoredPosition = localPoint;

        Vector2 offset = content.anchoredPosition;
        // The clamp keeps the direction but limits the length, e.g. a radius of 60 with the
        // pointer at (90, 0) gives a knob offset of (60, 0).
        if (offset.magnitude > 摇杆可移动半径)
        {
            offset = offset.normalized * 摇杆可移动半径;
            SetContentAnchoredPosition(offset);
        }

        content.anchoredPosition = offset;

        // A squared length of 0.0001 means an offset under 0.01 units; this is treated as centred,
        // which also avoids normalizing a zero vector.
        if (offset.sqrMagnitude <= 0.0001f)
        {
            清空摇杆();
            return;
        }

        操作结果 = offset.normalized;

        // Offset divided by 摇杆可移动半径 gives 0..1 deflection, e.g. 30 px on a 60 px radius gives 0.5.
        摇杆原始方向 = Vector2.ClampMagnitude(offset / 摇杆可移动半径, 1f);

        if (摇杆原始方向.x > 0)
        {
            摇杆水平方向 = 1;
        }
        else if (摇杆原始方向.x < 0)
        {
            摇杆水平方向 = -1;
        }
        else
        {
            摇杆水平方向 = 0;
        }


        // The angle lies in -180..180 degrees, with 0 pointing right and 90 pointing up; both
        // output modes read it.
        摇杆角度 = Mathf.Atan2(摇杆原始方向.y, 摇杆原始方向.x) * Mathf.Rad2Deg;



        if (摇杆模式 == E_摇杆移动模式.三百六十度)
        {
            设置三百六十度输出();
            return;
        }

        设置八方向输出();
    }

    void 设置三百六十度输出()
    {
        // Horizontal output is 0 within 13 degrees of straight up or down, and ±1 by the x sign
        // otherwise, e.g. 80° gives |80 - 90| = 10, so 0, while 60° gives 1.
        float 水平输出 = Mathf.Abs(Mathf.Abs(摇杆角度) - 90f) <= 13f ? 0f : Mathf.Sign(摇杆原始方向.x);

        float 垂直绝对值 = Mathf.Abs(摇杆原始方向.y);

        // Vertical output is 0 when y is exactly 0, ±0.3 for a deflection under 0.4, and full ±1
        // from 0.4 up, e.g. y = 0.25 gives 0.3.
        float 垂直输出 = 0f;
        if (垂直绝对值 > 0f && 垂直绝对值 < 0.4f)
        {
            垂直输出 = 0.3f * Mathf.Sign(摇杆原始方向.y);
        }
        else if (垂直绝对值 >= 0.4f)
        {
            垂直输出 = Mathf.Sign(摇杆原始方向.y);
        }

        摇杆方向 = new Vector2(水平输出, 垂直输出);
    }

    void 更新摇杆可移动半径()
    {
        RectTransform background = transform as RectTransform;
        if (background == null || content == null)
        {
            摇杆可移动半径 = 1f;
            return;
        }

        // The knob size includes its local scale, but the background size uses the rect alone.
        float backgroundSize = Mathf.Min(background.rect.width, background.rect.height);
        float contentWidth = content.rect.width * Mathf.Abs(content.localScale.x);
        float contentHeight = content.rect.height * Mathf.Abs(content.localScale.y);
        float contentSize = Mathf.Max(contentWidth, contentHeight);

        // Knob travel is half the background minus knob size, never below 1 so later division by
        // 摇杆可移动半径 stays valid.
        摇杆可移动半径 = Mathf.Max((backgroundSize - contentSize) * 0.5f, 1f);
    }

    void 设置八方向输出()
    {
        float 角度 = 摇杆角度;

        // Each of the eight directions owns a 45° sector centred on it, e.g. 30° falls in
        // 22.5..67.5 and gives (1, 1); diagonals are not normalized.
        if (角度 >= -22.5f && 角度 < 22.5f)
        {
            摇杆方向 = new Vector2(1f, 0f);
        }
        else if (角度 >= 22.5f && 角度 < 67.5f)
        {
            摇杆方向 = new Vector2(1f, 1f);
        }
        else if (角度 >= 67.5f && 角度 < 112.5f)
        {
            摇杆方向 = new Vector2(0f, 1f);
        }
        else if (角度 >= 112.5f && 角度 < 157.5f)
        {
            摇杆方向 = new Vector2(-1f, 1f);
        }
        else if (角度 >= 157.5f || 角度 < -157.5f)
        {
            // The left sector straddles the ±180° wrap, so it needs an OR rather than a range.
            摇杆方向 = new Vector2(-1f, 0f);
        }
        else if (角度 >= -157.5f && 角度 < -112.5f)
        {
            摇杆方向 = new Vector2(-1f, -1f);
        }
        else if (角度 >= -112.5f && 角度 < -67.5f)
        {
            摇杆方向 = new Vector2(0f, -1f);
        }
        else
        {
            // Only -67.5..-22.5 reaches here, which is down-right.
            摇杆方向 = new Vector2(1f, -1f);
        }
    }

    /// <summary>
    /// Runs on pointer up, on drag end and for a near-zero offset, putting the knob back at the
    /// centre.
    /// </summary>
    void 清空摇杆()
    {
        content.anchoredPosition = Vector2.zero;
        操作结果 = Vector3.zero;
        摇杆原始方向 = Vector2.zero;
        摇杆方向 = Vector2.zero;
        摇杆水平方向 = 0;
        摇杆角度 = 0f;
    }

}
