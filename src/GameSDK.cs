using System;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using UnityEngine;
using System.IO;  
using System.Collections.Generic;     
using System.Runtime.InteropServices;   
public class GameSDK : MonoBehaviour
{
    public static GameSDK Instance;


    [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
    public static extern int WinExec(string exeName,int operType);

    public string token=string.Empty ;
    public string uid = string.Empty;
    public string pf = string.Empty;
    public string extend = string.Empty;
    public string serverid = string.Empty;
    public string media = string.Empty;

    public string pf_title = string.Empty;

    public static string workdir=string.Empty ;
    void Start()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            workdir = "D:\\XLZZ";
        }
        else
        {
           workdir = getWorkDir();
        }

        Instance = this;
        DontDestroyOnLoad(this);

        List<string> args = new List<string>(Environment.GetCommandLineArgs());
        for (var i=0;i<args.Count ;i++ )
        {
            string[] arrValues = args[i].Split(new char[] { '=' }, 2);
            if(arrValues[0]=="-token")
            {
                token = arrValues[1];
            }


            if (arrValues[0] == "-uid")
            {
                uid = arrValues[1];
            }

            if (arrValues[0] == "-pf")
            {
                pf= arrValues[1];
            }

            if (arrValues[0] == "-extend")
            {
                extend = arrValues[1];
            }

            if (arrValues[0] == "-serverid")
            {
                serverid = arrValues[1];
            }

            if (arrValues[0] == "-media")
            {
                media = arrValues[1];
            }
          

        }
    }

    void Update()
    {
    
    }



    

    public static void WinExec2( string exeName,  int operType)
    {
        String path = GameSDK.workdir + "\\" + "play.exe";
        System.Diagnostics.Process.Start(path,exeName);
     }



    //退出游戏通知play 退出
    void OnApplicationQuit()
    {
        string path = GameSDK.workdir + "\\" + "play.exe";
        String args = " --GameExit=1";
#if !UNITY_EDITOR

        System.Diagnostics.Process.Start(path, args);
#endif
    }


    /// <summary>
    /// 运行路径
    /// </summary>
    /// <returns></returns>
    public static string getWorkDir()
    {
        string nowDir = Environment.CurrentDirectory;
        return nowDir;
    }

    public static String GetmacAddress() 
    {

        string Mac = string.Empty;
        NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
        
       foreach (NetworkInterface item in nis)
        {
            //如果网络类型为无线网，工作状态为已连接
            if (item.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && item.OperationalStatus == OperationalStatus.Up)
            {
                PhysicalAddress Physical = item.GetPhysicalAddress();
                Mac = Physical.ToString();
                UnityEngine.Debug.Log("Current MAC address: " + Mac);

                return Mac;

            }
            else
            {
                PhysicalAddress Physical = item.GetPhysicalAddress();
                string otherMac = Physical.ToString();
                
                UnityEngine.Debug.Log("没网的 MAC address: " + otherMac);

            }
        }

        return Mac;
    }
  }
