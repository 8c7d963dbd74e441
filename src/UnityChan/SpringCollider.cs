/*
 * Holds a radius and, while the object is selected, draws it as a green wire sphere.
 */
using UnityEngine;

namespace UnityChan
{
    // スプリングコライダ
    public class SpringCollider : MonoBehaviour
    {

        // 当たり判定の半径
        public float radius = 0.5f;

        // Gizmo表示
        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, radius);
        }
    }
}
