// Stand-in for Dreamteck Splines' SplineFollower: the track is a straight line along z, and motion.offset moves the
// follower sideways from it.
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineFollower : MonoBehaviour
    {
        public float followSpeed;
        public TransformModule motion = new();

        void Update()
        {
            var position = transform.position;
            transform.position = new Vector3(motion.offset.x, position.y, position.z + followSpeed * Time.deltaTime);
        }
    }

    public class TransformModule
    {
        public Vector3 offset;
    }
}
