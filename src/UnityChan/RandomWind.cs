/*
 * Pushes a sideways wind force into every spring bone listed by the SpringManager on the same
 * object, varying its strength each frame with Perlin noise over time, and draws an on-screen
 * toggle that turns the wind off.
 */
using UnityEngine;

namespace UnityChan
{
    // ランダムな風を発生させる。
    public class RandomWind : MonoBehaviour
    {
        // 風の影響を受けるスプリング
        private SpringBone[] springBones;

        // 設定項目
        public bool isWindActive = true;                       // 風のオン・オフ


        void Start()
        {

            // SpringManagerコンポーネントからスプリングを取得
            springBones = GetComponent<SpringManager>().springBones;

        }

        void Update()
        {

            Vector3 tmpForce = Vector3.zero;

            if (isWindActive)
            {

                // 試行用。風の強さをPerlinNoiseで変化させてみる。
                // 毎フレーム強さが変わり、気まぐれな風っぽい。
                tmpForce = new Vector3(Mathf.PerlinNoise(Time.time, 0) * 0.005f, 0, 0);

            }

            // 全てのスプリングに適用
            for (int i = 0; i < springBones.Length; i++)
            {
                // Bones are written even with wind off, so turning it off resets their force to
                // zero rather than leaving the last gust.
                springBones[i].springForce = tmpForce;
            }

        }

        // UIを表示する。（Viewでの確認用）
        void OnGUI()
        {

            Rect r = new Rect(10, Screen.height - 40, 400f, 30);
            isWindActive = GUI.Toggle(r, isWindActive, "Random Wind");

        }
    }
}
