/*
 * Shows an image downloaded from a URL on this object's Image. Each frame, until a URL is known,
 * it reads the text of the UI object named by flag; for titlePicUrl it takes
 * GameSDK.Instance.pf_title instead. Once a URL is found, it starts the DownSprite coroutine. For
 * titlePicUrl it also scales PF-Title0 to full size, or hides it when a Title1 object exists.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Networking;//必须包含的命名空间
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;  

/// <summary>
/// 从网址中加载图片
/// </summary>

public class LoadTexture:MonoBehaviour
{
    [Header("图片地址")]
    [SerializeField]
    private string flag = "girlPicUrl";
    private string url = string.Empty;
    void Update()
    {
        if (url.Equals(string.Empty))
        {
            GameObject obj = GameObject.Find(flag);
            if (obj != null)
            {
                url = obj.GetComponent<Text>().text;
            }

            if(flag.Equals("titlePicUrl"))//热门角色查询
            {
                // This replaces any URL read from the found object, and it needs GameSDK.Instance
                // to be set already.
                url = GameSDK.Instance.pf_title;//角色热门图片来源
            }

            // The URL stays non-empty afterwards, so the download is started only once per
            // component.
            if (!url.Equals(string.Empty))
            {
                StartCoroutine(DownSprite());
            }
        }


        //为 标题头 首次更新时  初始图片隐藏
        if (flag.Equals("titlePicUrl"))
        {
            GameObject titlePic = GameObject.Find("PF-Title0");
            GameObject PF_Title1 = GameObject.Find("Title1");
            if(titlePic!=null) {
                if (PF_Title1 == null) //0宝玉按钮状态     默认状态 宝玉红包
                {
                    titlePic.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                }
                else//1富华按钮状态
                {

                    titlePic.SetActive(false);//隐藏
                }
            
            }
        }
    }

    void Start()
    {
    }

    IEnumerator DownSprite()
    {

        UnityWebRequest wr = new UnityWebRequest(url);
        DownloadHandlerTexture texD1 = new DownloadHandlerTexture(true);

        wr.downloadHandler = texD1 ;
        yield return wr.Send();

        // On a network error the Image keeps whatever sprite it already had.
        if (wr.isNetworkError) { }
        else
        { 
            Texture2D t2d = texD1.texture;
            
            // The rect covers the whole texture, and the pivot (0.5, 0.5) centres it.
            Sprite s = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            transform.GetComponent<Image>().sprite = s;

        }
        wr.Dispose();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
    }
}
