// Stand-in for the Unity-chan package's SpringBone: holds the force that RandomWind sets.
using UnityEngine;

namespace UnityChan
{
    public class SpringBone : MonoBehaviour
    {
        public Vector3 springForce;
    }
}
