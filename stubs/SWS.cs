// Stand-in for the third-party waypoint asset (SWS): a path of waypoints, and a mover that drives
// its object from waypoint to waypoint, round the path, at speed units per second of game time.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour { public Transform[] waypoints; }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public bool onStart;
        public float speed;
        bool moving;
        int next;

        void Start() { moving = onStart; }

        void Update()
        {
            if (!moving) return;
            var target = pathContainer.waypoints[next].position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (transform.position.Equals(target)) next = (next + 1) % pathContainer.waypoints.Length;
        }
    }
}
