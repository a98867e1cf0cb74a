// A PLAIN STAND-IN FOR THE UNITY ENGINE, WHICH IS NOT ON THESE MACHINES.
// It holds only the members that src/, example/ and tests/ call: game objects and their components,
// transforms, line renderers, the main camera, touches and the vector and matrix arithmetic.
// Engine.RunFrame plays the engine's own part of calling Start and Update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject()
        {
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal IEnumerable<Component> Components => components;

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// A NEW GAME OBJECT WITH ITS OWN COPIES OF THE ORIGINAL'S COMPONENTS
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject();
            copy.transform.position = original.transform.position;
            foreach(Component component in original.Components)
            {
                copy.Add(component.Copy());
            }
            return copy;
        }
    }

    /// <summary>
    /// THE ENGINE'S OWN PART, WHICH HAS NO MEMBER IN UNITY: ONE CALL RUNS ONE FRAME OF THE SCENE
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// CALLS START ON EACH BEHAVIOUR NOT YET STARTED, THEN UPDATE ON EACH, IN THE ORDER THEY WERE ADDED
        /// </summary>
        public static void RunFrame(params GameObject[] scene)
        {
            MonoBehaviour[] behaviours = scene.SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToArray();
            foreach(MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach(MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
        }

        private static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        // THE STAND-IN HAS NO ROTATION, SO EVERY TRANSFORM KEEPS THE WORLD AXES
        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 right => new Vector3(1, 0, 0);

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[0];

        public int positionCount { get; set; }

        /// <summary>
        /// KEEPS THE FIRST positionCount POINTS
        /// </summary>
        public void SetPositions(Vector3[] points)
        {
            positions = points[..positionCount];
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// THE CAMERA ADDED LAST STANDS FOR THE SCENE'S MAIN CAMERA
        /// </summary>
        public static Camera main { get; private set; }

        public Camera()
        {
            main = this;
        }
    }

    /// <summary>
    /// THE TOUCH SCREEN IS A DEVICE: THE CALLER SETS THE TOUCHES OF EACH FRAME
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color yellow => new Color { r = 1, g = 1, b = 0, a = 1 };
        public static Color red => new Color { r = 1, g = 0, b = 0, a = 1 };
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;

        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }

        public static float Cos(float f)
        {
            return MathF.Cos(f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return $"({x:F3}, {y:F3}, {z:F3})";
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public Vector4 normalized
        {
            get
            {
                float magnitude = MathF.Sqrt(Dot(this, this));
                return new Vector4(x / magnitude, y / magnitude, z / magnitude, w / magnitude);
            }
        }

        public static float Dot(Vector4 a, Vector4 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        public static Vector4 operator -(Vector4 a, Vector4 b)
        {
            return new Vector4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
        }
    }

    public struct Matrix4x4
    {
        private System.Numerics.Matrix4x4 values;

        public static Matrix4x4 identity => new Matrix4x4 { values = System.Numerics.Matrix4x4.Identity };

        public float this[int row, int column]
        {
            get => values[row, column];
            set => values[row, column] = value;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            return new Matrix4x4 { values = a.values * b.values };
        }

        /// <summary>
        /// THE MATRIX TIMES v AS A COLUMN
        /// </summary>
        public static Vector4 operator *(Matrix4x4 m, Vector4 v)
        {
            return new Vector4(
                m[0, 0] * v.x + m[0, 1] * v.y + m[0, 2] * v.z + m[0, 3] * v.w,
                m[1, 0] * v.x + m[1, 1] * v.y + m[1, 2] * v.z + m[1, 3] * v.w,
                m[2, 0] * v.x + m[2, 1] * v.y + m[2, 2] * v.z + m[2, 3] * v.w,
                m[3, 0] * v.x + m[3, 1] * v.y + m[3, 2] * v.z + m[3, 3] * v.w);
        }
    }
}
