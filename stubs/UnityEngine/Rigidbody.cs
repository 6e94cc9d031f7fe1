// Stand-in for the Unity engine, written for this project: not Unity. Plain physics: gravity,
// impulses and forces, a flat ground at y = 0 where a body rolls with friction until it rests.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    }

    public enum ForceMode { Force, Impulse }

    public enum RigidbodyConstraints { None, FreezeRotation }

    public class Rigidbody : Component
    {
        const float Gravity = 9.81f, Friction = 4f;
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;

        /// <summary>
        /// Velocity changes at once here, while Unity applies added forces during the next physics
        /// step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * Scale(mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(Rotate(force), mode);
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Rotate(torque) * Scale(mode);

        float Scale(ForceMode mode) => (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime) / mass;

        // Turns a vector by the body's Euler angles, in degrees: about z, then x, then y.
        Vector3 Rotate(Vector3 v)
        {
            Vector3 e = transform.eulerAngles * (MathF.PI / 180f);
            float x = v.x * MathF.Cos(e.z) - v.y * MathF.Sin(e.z), y = v.x * MathF.Sin(e.z) + v.y * MathF.Cos(e.z);
            float z = y * MathF.Sin(e.x) + v.z * MathF.Cos(e.x);
            y = y * MathF.Cos(e.x) - v.z * MathF.Sin(e.x);
            return new Vector3(x * MathF.Cos(e.y) + z * MathF.Sin(e.y), y, z * MathF.Cos(e.y) - x * MathF.Sin(e.y));
        }

        internal void Move(float dt)
        {
            velocity.y -= Gravity * dt;
            transform.position += velocity * dt;
            if (transform.position.y <= 0f)
            {
                transform.position.y = 0f;
                Vector3 rolling = Slow(new Vector3(velocity.x, 0f, velocity.z), Friction * dt);
                velocity = new Vector3(rolling.x, Math.Max(velocity.y, 0f), rolling.z);
            }
            // Angular velocity only decays here and never turns the transform, unlike in Unity.
            angularVelocity = constraints == RigidbodyConstraints.FreezeRotation ? Vector3.zero : Slow(angularVelocity, Friction * dt);
        }

        static Vector3 Slow(Vector3 v, float by) => v.magnitude > by ? v * ((v.magnitude - by) / v.magnitude) : Vector3.zero;
    }
}
