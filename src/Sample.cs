/*
 * Advances StateNumber from 0 to 1 on its first frame while counting elapsed time, and offers
 * helpers that spawn Prefab1 or play a sound by number, where 0 does nothing.
 */
using UnityEngine;

public class Sample : MonoBehaviour
{
    private int StateNumber;
    private float TimeCounter;
    public GameObject Prefab1;
    public AudioSource Audio1;


    // 新規プロセスの起動
    void newProcess(int number, float x, float y, float z)
    {
        switch (number)
        {
            case (0):
                break;

            case (1):
                Vector3 Setting = new Vector3(x, y, z);
                // Euler(0, 0, 0) is the identity rotation, so the spawned copy is placed
                // unrotated.
                Quaternion QuatSetting = Quaternion.Euler(0f, 0f, 0f);
                Instantiate(Prefab1, Setting, QuatSetting);
                break;
        }
    }


    // 効果音の要求
    void requestSoundEffect(int number)
    {
        switch (number)
        {
            case (0):
                break;

            case (1):
                Audio1.PlayOneShot(Audio1.clip);
                break;
        }
    }


    //-------------------------
    // パラメータの設定
    //-------------------------
    public void setParameter(int number)
    {
        // Setting 0 here makes the next Update move the state back to 1.
        StateNumber = number;
    }


    //-------------------------
    // パラメータの取得
    //-------------------------
    public int getStateNumber()
    {
        return StateNumber;
    }


    //====================
    // 処理関数
    //====================
    void Start()
    {
        AudioSource[] Audio = GetComponents<AudioSource>();
        // Replaces any Audio1 set in the Inspector with the first AudioSource on this object; with
        // none attached, Audio[0] throws.
        Audio1 = Audio[0];
    }

    void Update()
    {
        switch (StateNumber)
        {
            case (0):
                StateNumber = 1;
                break;

            case (1):
                break;
        }

        TimeCounter += Time.deltaTime;
    }
}
