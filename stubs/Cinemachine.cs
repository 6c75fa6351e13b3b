// Stands in for Cinemachine's CinemachineImpulseSource and the Cinemachine.Utility helpers the scripts call.
using System;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineImpulseSource : MonoBehaviour
    {
        public int impulseCount;

        /// <summary>
        /// This stub only counts calls, whereas Cinemachine's GenerateImpulse emits an impulse
        /// signal.
        /// </summary>
        public void GenerateImpulse() { impulseCount++; }
    }
}

namespace Cinemachine.Utility
{
    public static class Damper
    {
        public static float Damp(float initial, float dampTime, float deltaTime)
        {
            if (deltaTime <= 0f) return 0f;
            if (dampTime < 1e-4f) return initial;
            return initial * (1f - (float)Math.Exp(-4.605170f * deltaTime / dampTime));
        }
    }

    public static class UnityVectorExtensions
    {
        public static Vector3 ProjectOntoPlane(this Vector3 vector, Vector3 planeNormal)
        {
            Vector3 n = planeNormal.normalized;
            return vector - n * Vector3.Dot(vector, n);
        }
    }
}
