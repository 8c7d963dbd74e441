/*
 * Once a player has been chosen, connects to a game server and, while connected, sends a text
 * packet to the other peers every frame through a NetworkView RPC; the receiving side decodes it
 * into Daemon's Other fields. StateNumber drives the flow: Start moves it from 0 to 1 when it
 * calls Network.Connect, and the connect, fail and disconnect callbacks set it to 2, -1 and -2. A
 * packet is a run of records, each ending in ';', with fields split by ',' and the record type
 * first.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class NetWork : MonoBehaviour
{
    //====================
    // 共有する変数の宣言
    //====================
    public static String SendingData = String.Empty;


    //====================
    // コンスト変数
    //====================
    const int PROJECT_NUMBER = (-1); // プロジェクト番号

    /// <summary>
    /// Used only when the SERVER_IP and SERVER_PORT environment variables are unset.
    /// </summary>
    const string IP = "192.168.0.1";
    const string PORT = "21";


    //====================
    // クラス変数
    //====================
    private int SendingCounter;
    private int StateNumber;
    private float TimeCounter;

    private String ClientIp = String.Empty;


    //------------------------------
    // サーバー接続成功の際に処理する
    //------------------------------
    public void OnConnectedToServer()
    {
        // クライアント
        StateNumber = 2;
    }


    //------------------------------
    // サーバー切断の際に処理する
    //------------------------------
    public void OnDisconnectedFromServer()
    {
        // 切断
        StateNumber = (-2);
    }


    //------------------------------
    // サーバー接続失敗の際に処理する
    //------------------------------
    public void OnFailedToConnect()
    {
        // 切断
        StateNumber = (-1);
    }


    //------------------------------
    // 起動時に一度実行する
    //------------------------------
    void Start()
    {
        // クライアントIPを取得する
        String HostName = Dns.GetHostName();
        IPAddress[] IpAdr = Dns.GetHostAddresses(HostName);
        foreach (IPAddress Adr in IpAdr)
        {
            // Each pass overwrites ClientIp, so it ends up holding the last address returned, or
            // stays empty if none come back.
            ClientIp = Adr.ToString();
        }

        // どっちのプレイヤーか選択されている場合
        if (Daemon.PlayerSetting != 0)
        {
            // StateNumber is still 0 here, so the connect runs whenever a player is set; if
            // PlayerSetting is 0 at startup no connection is attempted.
            switch (StateNumber)
            {
                // 初期化
                case (0):
                    // サーバーに接続
                    Network.Connect(Environment.GetEnvironmentVariable("SERVER_IP") ?? IP, int.Parse(Environment.GetEnvironmentVariable("SERVER_PORT") ?? PORT));
                    StateNumber = 1;
                    break;
            }
        }
    }


    //------------------------------
    // 通信時に変数を受け取る
    //------------------------------
    [RPC]
    private void RecerveData(String Cluster)
    {
        // データを分解する
        String[] Data = Cluster.Split(';');

        // データを解析する
        for (int i = 0; i < Data.GetLength(0) - 1; i++)
        {
            // 要素を分解する
            String[] Element = Data[i].Split(',');

            // The loop stops one short of the split length because every record ends in ';',
            // leaving an empty last piece: "0,1.500,-1,1;" splits into the record and "", and only
            // the record is read. A type field that is not an integer makes Int32.Parse throw,
            // abandoning the rest.
            switch (Int32.Parse(Element[0]))
            {
                // UDPテスト
                case (0):
                    // 他プロジェクトから来た場合
                    if (Int32.Parse(Element[2]) != (PROJECT_NUMBER))
                    {
                        // A header from another project number ends decoding of the whole packet,
                        // not just this record.
                        return;
                    }
                    break;

                // パラメータ
                case (1):
                    break;

                // ジョイスティック
                case (5):
                    Daemon.OtherJoyStick = Int32.Parse(Element[1]);
                    Daemon.OtherButtonA = Int32.Parse(Element[2]);
                    Daemon.OtherButtonB = Int32.Parse(Element[3]);
                    Daemon.OtherButtonC = Int32.Parse(Element[4]);
                    break;

                // 位置
                case (10):
                    Daemon.OtherPositionX = float.Parse(Element[1]);
                    Daemon.OtherPositionY = float.Parse(Element[2]);
                    Daemon.OtherPositionZ = float.Parse(Element[3]);
                    break;

                // 角度
                case (11):
                    Daemon.OtherRotationX = float.Parse(Element[1]);
                    Daemon.OtherRotationY = float.Parse(Element[2]);
                    Daemon.OtherRotationZ = float.Parse(Element[3]);
                    break;
            }
        }
    }


    //------------------------------
    // 毎フレーム実行する
    //------------------------------
    void Update()
    {
        // どっちのプレイヤーか選択されている場合
        if (Daemon.PlayerSetting != 0)
        {
            // In state 2 the RPC sends the string built on the previous frame before a new header
            // replaces it, so the first send after connecting carries the empty string left by
            // state 1, which splits into no records.
            switch (StateNumber)
            {
                // 切断
                case (-2):
                    SendingData = String.Empty;
                    break;
                
                // 接続失敗
                case (-1):
                    SendingData = String.Empty;
                    break;

                // 初期化
                case (0):
                    SendingData = String.Empty;
                    break;

                // 接続
                case (1):
                    SendingData = String.Empty;
                    break;

                // 通信中
                case (2):
                    // 通信を行う
                    GetComponent<NetworkView>().RPC("RecerveData", RPCMode.Others, SendingData);

                    // 送信用テキストの一時保存変数
                    SendingData = "0," + TimeCounter.ToString("F3") + "," + PROJECT_NUMBER + "," + Daemon.PlayerSetting + ";";

                    // カウンター
                    SendingCounter++;

                    break;
            }
        }
        
        // 未選択の場合
        else
        {
            SendingData = String.Empty;
        }

        // Counts from startup in every state; each header carries it to three decimals, so 1.5
        // becomes "1.500".
        TimeCounter += Time.deltaTime;
    }
}
