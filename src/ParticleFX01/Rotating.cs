/*
 * Rotates its transform by rotationSpeed degrees per second, about its own axes or world axes as
 * relativeTo sets.
 */
using UnityEngine;

namespace ParticleFX01
{
    public class Rotating : MonoBehaviour
    {
        public Vector3 rotationSpeed = Vector3.zero;
        public Space relativeTo = Space.Self;

        void Update()
        {
            transform.Rotate(rotationSpeed * Time.deltaTime, relativeTo);
        }

        /// <summary>
        /// Applies the given seconds of rotation in a single call.
        /// </summary>
        public void ForcedRotation(float time)
        {
            transform.Rotate(rotationSpeed * time, relativeTo);
        }
    }
}
