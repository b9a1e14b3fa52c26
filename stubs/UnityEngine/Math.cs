// A stand-in for the Unity engine's API, not the engine: vectors and rotations, the math handed on to System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal Num.Vector3 N => new Num.Vector3(x, y, z);
    /// <summary>
    /// Private here, public in Unity.
    /// </summary>
    float magnitude => N.Length();

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);

    public void Normalize()
    {
        // Only an exact zero vector gives zero here; Unity's Normalize also gives zero for a
        // magnitude below 1e-5.
        this = magnitude > 0 ? this * (1 / magnitude) : zero;
    }

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
    {
        float from = current.magnitude, to = target.magnitude;
        if (from == 0 || to == 0)
            return MoveTowards(current, target, maxMagnitudeDelta);
        Num.Vector3 a = current.N / from, b = target.N / to;
        float angle = MathF.Acos(Math.Clamp(Num.Vector3.Dot(a, b), -1, 1));
        Num.Vector3 axis = Num.Vector3.Cross(a, b);
        // Opposite directions: turn about the part of up that is square to current.
        if (axis.LengthSquared() < 1e-12f)
            axis = Num.Vector3.Cross(a, Num.Vector3.Cross(Num.Vector3.UnitY, a));
        Num.Vector3 direction = angle <= maxRadiansDelta ? b
            : Num.Vector3.Transform(a, Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis), maxRadiansDelta));
        return new Vector3(direction * (from + Math.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta)));
    }

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    const float radians = MathF.PI / 180;
    Num.Quaternion q;

    Quaternion(Num.Quaternion q)
    {
        this.q = q;
    }

    public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

    // Turns about z, then x, then y, in degrees.
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));

    public static Quaternion LookRotation(Vector3 forward)
    {
        if (forward.N.Length() == 0)
            return identity;
        forward.Normalize();
        return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y), 0));
    }

    internal static Quaternion Inverse(Quaternion r) => new Quaternion(Num.Quaternion.Inverse(r.q));

    public Vector3 eulerAngles => new Vector3(
        Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
        Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
        Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

    static float Degrees(float angle) => (angle / radians % 360 + 360) % 360;

    public static Vector3 operator *(Quaternion r, Vector3 v) => new Vector3(Num.Vector3.Transform(v.N, r.q));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
}
