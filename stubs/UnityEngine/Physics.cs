// Stand-in for the Unity engine's physics types: Rigidbody, Collider, WheelCollider, Collision,
// Physics, RaycastHit, WheelHit, JointSpring and WheelFrictionCurve. There is no simulation: the
// components hold what the scripts set and what the host's physics would report (rpm, ground hit,
// velocity), forces are recorded, and Physics.Raycast meets only the flat ground in Host.Ground.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public float drag { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 velocity { get; set; }
        public List<(Vector3 force, Vector3 position)> forces { get; private set; } = new List<(Vector3, Vector3)>();

        public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));

        internal override void Cloned() => forces = new List<(Vector3, Vector3)>();
    }

    public class Collider : Component
    {
    }

    public struct JointSpring
    {
        public float spring;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public struct WheelHit
    {
        public Vector3 point { get; set; }
        public float force { get; set; }
        public float forwardSlip { get; set; }
        public float sidewaysSlip { get; set; }
    }

    public sealed class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        public float radius { get; set; } = 0.5f;
        public float suspensionDistance { get; set; } = 0.3f;
        public float mass { get; set; } = 20;
        public Vector3 center { get; set; }
        public JointSpring suspensionSpring { get; set; }
        public WheelFrictionCurve forwardFriction { get; set; } = new WheelFrictionCurve { stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction { get; set; } = new WheelFrictionCurve { stiffness = 1 };

        // Reported by the host's physics: the spin and the contact with the ground, if any.
        public float rpm { get; set; }
        public WheelHit? groundHit { get; set; }

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit ?? default;
            return groundHit.HasValue;
        }
    }

    public sealed class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var ray = direction.normalized;
            if (Host.Ground is not float ground || ray.y == 0)
                return false;
            var distance = (ground - origin.y) / ray.y;
            if (distance < 0 || distance > maxDistance)
                return false;
            hitInfo.point = origin + ray * distance;
            return true;
        }
    }
}
