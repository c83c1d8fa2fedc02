/*
 * Spins the transform by rotationSpeed degrees per second on each axis, in self or world space,
 * once per frame.
 */
using UnityEngine;

namespace ParticleFX03
{
    public class Rotating : MonoBehaviour
    {
        public Vector3 rotationSpeed = Vector3.zero;
        public Space relativeTo = Space.Self;

        void Update()
        {
            this.transform.Rotate(rotationSpeed * Time.deltaTime, relativeTo);
        }

		/// <summary>
		/// Applies one rotation step for a caller-supplied time instead of the frame's delta time.
		/// </summary>
		public void ForcedRotation(float time)
		{
			this.transform.Rotate(rotationSpeed * time, relativeTo);
		}
	}
}
