using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Fills the scripts' public fields the way a scene does in Unity, for what a scene builder has not set:
    /// a component field gets the scene object of the field's name holding that component, else the scene's
    /// one component of that type, else a child of the field's name holding a new one; a GameObject or
    /// Transform field gets the scene object of the field's name, else a new child of that name; arrays and
    /// lists are empty unless the builder gave them; strings are empty; materials, textures, clips and fonts
    /// are blank placeholders.
    /// </summary>
    public static class Wiring
    {
        /// <summary>Objects the helper made itself: their engine components are no scene's "one of that type".</summary>
        static readonly HashSet<GameObject> made = new HashSet<GameObject>();

        public static void Fill()
        {
            var done = new HashSet<MonoBehaviour>();
            while (true)
            {
                List<MonoBehaviour> todo = AllScripts().Where(s => !done.Contains(s)).ToList();
                if (todo.Count == 0) return;
                foreach (MonoBehaviour script in todo)
                {
                    done.Add(script);
                    foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        if (f.DeclaringType.Assembly != typeof(Object).Assembly && IsUnset(f.GetValue(script)))
                            f.SetValue(script, ValueFor(script, f.Name, f.FieldType));
                }
            }
        }

        static bool IsUnset(object v) => v == null || (v is Object o && !o);

        static IEnumerable<MonoBehaviour> AllScripts() =>
            Engine.Objects().SelectMany(o => o.GetComponents<MonoBehaviour>());

        /// <summary>The scene object of that name, active or not.</summary>
        public static GameObject Named(string name) => Engine.Objects().FirstOrDefault(o => o.name == name);

        static GameObject Made(string name, MonoBehaviour owner)
        {
            GameObject go = Kit.Obj(name, owner.gameObject);
            made.Add(go);
            return go;
        }

        static object ValueFor(MonoBehaviour owner, string name, Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return System.Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return Named(name) ?? Made(name, owner);
            if (type == typeof(Transform)) return (Named(name) ?? Made(name, owner)).transform;
            if (type == typeof(Camera) && Named(name)?.GetComponent<Camera>() == null)
                name = name.IndexOf("hud", StringComparison.OrdinalIgnoreCase) >= 0 ? "HudCamera" : "MainCamera";
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                GameObject named = Named(name);
                Component c = named?.GetComponent(type);
                if (c != null) return c;
                bool script = typeof(MonoBehaviour).IsAssignableFrom(type);
                Component[] all = Engine.Objects().Where(o => script || !made.Contains(o))
                    .SelectMany(o => o.GetComponents<Component>()).Where(type.IsInstanceOfType).ToArray();
                if (all.Length == 1) return all[0];
                return Made(name, owner).AddComponent(type);
            }
            if (type == typeof(Material)) return new Material((Shader)null) { name = name };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false);
            if (type == typeof(Font)) return new Font { name = name };
            if (type == typeof(Gradient)) return new Gradient();
            if (type.IsClass && type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>Fills an array field with the scene objects of the given names (new children where missing).</summary>
        public static void Array(MonoBehaviour script, string field, params string[] names)
        {
            FieldInfo f = script.GetType().GetField(field);
            Type el = f.FieldType.GetElementType();
            var arr = System.Array.CreateInstance(el, names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                GameObject go = Named(names[i]) ?? Kit.Obj(names[i], script.gameObject);
                object v = el == typeof(GameObject) ? go : el == typeof(Transform) ? go.transform
                    : el == typeof(Material) ? new Material((Shader)null) { name = names[i] }
                    : (object)(go.GetComponent(el) ?? go.AddComponent(el));
                arr.SetValue(v, i);
            }
            f.SetValue(script, arr);
        }

        /// <summary>Names "prefix0" … "prefix(n-1)".</summary>
        public static string[] Numbered(string prefix, int n) => Enumerable.Range(0, n).Select(i => prefix + i).ToArray();
    }
}
