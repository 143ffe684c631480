/*
 * Runs one full-screen effect at a time: each trigger picks a material, sets a duration and
 * switches on, and is ignored while an effect is active. OnRenderImage blits through the chosen
 * material, or copies the image unchanged. Update counts the duration down, drives wave and
 * colour-split values from the remaining time, and switches off at zero.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;

[ExecuteInEditMode]  
public class RadialBlur : MonoBehaviour {

    public Material _material;
    public float 持续时间;
    [Range(0f, 20f)]
    public float 模糊强度; // 径向模糊强度
    [Range(0f, 20f)]
    public float 波动等级; // 波动强度
    [Range(0f, 20f)]
    public float 波动总时间; // 波动总时间
    [Range(0f, 20f)]
    public float 黑闪持续时间; // 黑闪持续时间
    public bool 是否启用;



    public Material 径向模糊材质; // 径向模糊材质
    public Material 反色材质; // 反色材质
    public Material 黑白化材质; // 黑白化材质
    public Material 波动材质; // 波动材质
    public Material 色相分离材质; // 色相分离材质
    public Material 黑白闪材质; // 黑白闪材质

    //摄像机每次渲染图像时，都会触发OnRenderImage
    private void OnRenderImage(RenderTexture src, RenderTexture dest) {
        if (是否启用)
        {
            if (_material != null)
            {
                _material.SetFloat("_BlurAmount", 模糊强度);
                Graphics.Blit(src, dest, _material);            
            }
            else
            {
                Graphics.Blit(src, dest);
            }
        }
        else
        {
            Graphics.Blit(src, dest);
        }
    }


    public void Update()
    {
        if (持续时间 > 0f && 是否启用)
        {
            持续时间 -= Time.deltaTime;
            if (_material == 波动材质)
            {
                // Strength falls linearly: 波动等级 4 and 波动总时间 2 with one second left gives 4 × 0.5 =
                // 2.
                _material.SetFloat("_WaveStrength", 波动等级 * (持续时间 / 波动总时间));
            }
            else if (_material == 色相分离材质)
            {
                // Rises from 0 toward 1 as time runs out, the inverse of the wave ramp.
                _material.SetFloat("_TotalIntensity",1-(持续时间 / 波动总时间));
            }

            if (黑闪持续时间 >0f)
            {
                黑闪持续时间 -= Time.deltaTime;
                if (黑闪持续时间< 0f)
                {
                    // 黑白闪(0.2, 0.3, h) shows 0.2 s with _Invert 0, then about 0.3 s with 1.
                    _material.SetFloat("_Invert", 1);
                }
            }


            if (持续时间 <= 0f)
            {
                是否启用 = false;
            }
        }
    }

    public void 径向模糊(float 强度, float 时间)
    {
        // Radial blur, wave and colour split also need 全局管理脚本.Instance.是否动态模糊.
        if (!是否启用 && 全局管理脚本.Instance.是否动态模糊)
        {
            _material = 径向模糊材质;
            模糊强度 = 强度;
            _material.SetFloat("_BlurAmount", 模糊强度);
            持续时间 = 时间;
            是否启用 = true;         
        }
    }

    public void 反色(float 时间)
    {

        if (!是否启用)
        {
            _material = 反色材质;
            持续时间 = 时间;
            是否启用 = true;
        }
    }

    public void 黑白化(float 时间)
    {

        if (!是否启用)
        {
            _material = 黑白化材质;
            持续时间 = 时间;
            是否启用 = true;
        }
    }

    public void 黑白闪(float 黑闪时间,float 白闪时间,float 渐变强度)
    {

        if (!是否启用)
        {
            _material = 黑白闪材质;
            _material.SetFloat("_Invert", 0);
            _material.SetFloat("_Hardness",渐变强度);
            持续时间 = 黑闪时间+白闪时间;
            黑闪持续时间 = 黑闪时间;
            是否启用 = true;
        }
    }


    public void 波动(float 时间, float 波动等级)
    {
        if (!是否启用 && 全局管理脚本.Instance.是否动态模糊)
        {
			this.波动等级 = 波动等级;
			波动总时间 = 时间;
            _material = 波动材质;
            持续时间 = 时间;
            是否启用 = true;
        }
    }

    public void 色相分离(float 时间)
    {
        if (!是否启用 && 全局管理脚本.Instance.是否动态模糊)
        {
            波动总时间 = 时间;
            _material = 色相分离材质;
            持续时间 = 时间;
            是否启用 = true;
        }
    }



}
