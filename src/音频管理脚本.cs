/*
 * Singleton that plays clips through pooled players: each call takes one from ObjectPool, sets its
 * clip and a volume scaled by the global effect volume, and enables 音频销毁脚本 to return it
 * afterwards.
 */
using UnityEngine;

public class 音频管理脚本 : MonoBehaviour
{
    //音频管理脚本.Instance.播放音频(音频文件,音量大小)
    //音量大小会再乘以音效音量，所以填1就行

    #region 单例模式
    private static 音频管理脚本 _instance;

    public static 音频管理脚本 Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject); // 如果存在多个实例，则销毁当前对象
        }
        else
        {
            _instance = this;

        }
    }
    #endregion




    public GameObject 音频播放器预制体;



    public GameObject 播放音频(AudioClip 音频,float 音量)
    {
        if(全局管理脚本.Instance.音效音量 !=0)
        {
            GameObject 现有音频对象 = ObjectPool.Instance.GetObject(音频播放器预制体);
            AudioSource 当前音频对象 = 现有音频对象.GetComponent<AudioSource>();
            当前音频对象.volume = 音量 * 全局管理脚本.Instance.音效音量;
            当前音频对象.clip = 音频;
            当前音频对象.Play();
            现有音频对象.GetComponent<音频销毁脚本>().enabled = true;

            return 现有音频对象;
        }
        else
        {
            // With global effect volume 0 no object is taken and callers get null.
            return null;
        }

    }

}
