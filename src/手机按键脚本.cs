/*
 * Holds a touch button's pressed state as a bool that other code can poll. It is true between
 * pointer down and pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 手机按键：按住时是否按下为true，松开为false。
/// </summary>
public class 手机按键脚本 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool 是否按下;

    public void OnPointerDown(PointerEventData eventData)
    {
        是否按下 = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        是否按下 = false;
    }
}
