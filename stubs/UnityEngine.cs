// A plain stand-in for the Unity engine, with only the members that src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        private bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed && (!(o is Component c) || c.gameObject);
        public static void DestroyImmediate(Object o) => o.destroyed = true;
    }

    public class GameObject : Object {
        internal List<Component> components = new();
        public Transform transform;
        public bool activeSelf { get; private set; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// New objects here start inactive and get Awake and OnEnable only from SetActive(true);
        /// Unity starts them active, runs Awake on AddComponent and also reaches children.
        /// </summary>
        public void SetActive(bool value) {
            bool waking = value && !activeSelf;
            activeSelf = value;
            foreach (Component c in waking ? components.ToArray() : []) {
                if (!c.awoken) {
                    c.awoken = true;
                    c.send("Awake");
                }
                c.send("OnEnable");
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool awoken;

        public Transform transform => gameObject.transform;
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            transform.tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        internal void send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component {
        private List<Transform> children = new();

        public void SetParent(Transform parent) => parent.children.Add(this);
        internal IEnumerable<Transform> tree() => children.SelectMany(c => c.tree()).Prepend(this);
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            // Runs the routine to its end at once; Unity steps it across frames.
            while (routine.MoveNext()) { }
        }
    }

    public class Texture : Object { }

    public class WWW {
        public string error;
        public Texture texture;

        /// <summary>
        /// Loads at once and names the texture after the URL; Unity's WWW loads in the background.
        /// </summary>
        public WWW(string url) {
            try {
                Uri uri = new(url);
                _ = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
                texture = new Texture { name = url };
            } catch (Exception e) {
                error = e.Message;
            }
        }
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public class AndroidJavaObject {
        public T GetStatic<T>(string fieldName) => throw new NotSupportedException();
        public T Call<T>(string methodName, params object[] args) => throw new NotSupportedException();
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) => throw new NotSupportedException();
    }
}

namespace UnityEngine.UI {
    public class Text : Component { public string text; }

    public class RawImage : Component { public Texture texture; }
}
