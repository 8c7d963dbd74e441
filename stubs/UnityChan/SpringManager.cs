// Stand-in for the Unity-chan package's SpringManager: the bones that RandomWind pushes.
using UnityEngine;

namespace UnityChan
{
    public class SpringManager : MonoBehaviour
    {
        public SpringBone[] springBones;
    }
}
