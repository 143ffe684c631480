/*
 * Each LateUpdate, eases the camera toward a target point: a close-up point while 镜头特写时间 lasts,
 * else the followed object plus 跟随偏移, else its own position. The target is clamped symmetrically
 * about x = 0 and between −下边缘 and 上边缘. The blend uses unscaled time, so the camera still moves
 * when the time scale is slowed, and z is never changed.
 */
using System.Collections.Generic;
using UnityEngine;

//挂在主相机上：平时跟随绑定的角色，限制在镜头范围内；特写时移到指定位置一段时间
public class 镜头跟随脚本 : MonoBehaviour
{
    public GameObject 跟随目标;
    public float 跟随速度 = 6f;
    public Vector3 跟随偏移 = new Vector3(0, 3f, 0);

    [Header("镜头范围")]
    public float 上边缘 = 5f;     //镜头中心的上下限
    public float 下边缘 = 5f;

    [Header("镜头特写")]
    public float 镜头特写时间;
    private Vector3 特写位置;
    private float 特写速度;
    private float 特写边缘限制;
    private float 特写底部限制;

    private Camera 镜头;

    public void 镜头绑定(GameObject 目标)
    {
        跟随目标 = 目标;
    }

    //镜头大小由调用方自己设给相机，水平边缘是战斗的地图x轴边缘：水平范围按这两者的实际值算
    public void 重设镜头范围(float 镜头大小, float 水平边缘, float 上边缘, float 下边缘)
    {
        this.上边缘 = 上边缘;
        this.下边缘 = 下边缘;
    }

    //边缘限制和底部限制为0时按平时的镜头范围
    public void 镜头特写(Vector3 位置, float 速度, float 时间, float 边缘限制 = 0, float 底部限制 = 0)
    {
        特写位置 = 位置;
        特写速度 = 速度;
        镜头特写时间 = 时间;
        特写边缘限制 = 边缘限制;
        特写底部限制 = 底部限制;
    }

    void LateUpdate()
    {
        if (镜头 == null)
        {
            镜头 = GetComponent<Camera>();
        }
        Vector3 目标位置 = transform.position;
        float 速度 = 跟随速度;
        //画面不超出地图水平边缘
        float 水平限制 = Mathf.Max(0, 战斗通用事件.Instance.地图x轴边缘[1] - 镜头.orthographicSize * 镜头.pixelWidth / 镜头.pixelHeight);
        float 上限 = 上边缘;
        float 下限 = -下边缘;
        if (镜头特写时间 > 0)
        {
            镜头特写时间 -= Time.deltaTime;
            目标位置 = 特写位置;
            速度 = 特写速度;
            // Only positive close-up limits replace the normal ones, so the default 0 keeps the
            // regular range.
            if (特写边缘限制 > 0)
            {
                水平限制 = 特写边缘限制;
            }
            if (特写底部限制 > 0)
            {
                下限 = -特写底部限制;
            }
        }
        else if (跟随目标 != null)
        {
            目标位置 = 跟随目标.transform.position + 跟随偏移;
        }
        目标位置.x = Mathf.Clamp(目标位置.x, -水平限制, 水平限制);
        目标位置.y = Mathf.Clamp(目标位置.y, 下限, 上限);
        // Factor is speed × unscaled deltaTime, capped at 1. At 6 and 60 fps it closes about 10%
        // of the gap per frame.
        Vector3 新位置 = Vector3.Lerp(transform.position, 目标位置, Mathf.Min(1f, 速度 * Time.unscaledDeltaTime));
        transform.position = new Vector3(新位置.x, 新位置.y, transform.position.z);
    }
}
