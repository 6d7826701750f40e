// Stand-in for Unity's NavMeshAgent (named UnityEngine.NavMeshAgent by the scripts): no navmesh;
// each frame, while it has a path and is not stopped (from Stop until Resume), it walks its
// transform straight toward the destination on the ground plane (x/z, height kept) at speed until
// within stoppingDistance.
using System;

namespace UnityEngine
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 destination { get; private set; }
        private bool hasPath;
        private bool isStopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void ResetPath() { hasPath = false; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        private void Update()
        {
            if (!hasPath || isStopped) return;
            Vector3 pos = transform.position;
            float dx = destination.x - pos.x, dz = destination.z - pos.z;
            float dist = (float)Math.Sqrt(dx * dx + dz * dz);
            float step = Math.Min(speed * Time.deltaTime, dist - stoppingDistance);
            if (step <= 0f) return;
            transform.position = new Vector3(pos.x + dx / dist * step, pos.y, pos.z + dz / dist * step);
        }
    }
}
