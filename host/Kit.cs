using System;
using UnityEngine;

namespace Host
{
    /// <summary>What a scene builder lays out: objects, buttons, cameras and scripts.</summary>
    public static class Kit
    {
        /// <summary>Layer of the HUD: only the HUD camera sees it. Everything else is on layer 0, seen by the main camera.</summary>
        public const int HudLayer = 5;

        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null)
            {
                go.layer = parent.layer;
                go.transform.SetParent(parent.transform, false);
            }
            if (!active) go.SetActive(false);
            return go;
        }

        /// <summary>Something the player can touch: a collider and the button animator that the click pattern presses.</summary>
        public static GameObject Button(string name, GameObject parent)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<BoxCollider>();
            go.AddComponent<Animator>();
            return go;
        }

        public static void Buttons(GameObject parent, params string[] names)
        {
            foreach (string n in names) Button(n, parent);
        }

        public static GameObject Text(string name, GameObject parent, string text = "")
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<TextMesh>().text = text;
            go.AddComponent<MeshRenderer>(); // a TextMesh comes with its renderer, as in Unity
            return go;
        }

        public static T Script<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

        public static GameObject Script<T>(string name, GameObject parent = null, bool active = true) where T : Component
        {
            GameObject go = Obj(name, parent, active);
            go.AddComponent<T>();
            return go;
        }

        /// <summary>The main camera sees every layer but the HUD's; the HUD camera only the HUD.</summary>
        public static (Camera main, Camera hud) Cameras(string mainName = "MainCamera", string hudName = "HudCamera")
        {
            Camera main = Obj(mainName).AddComponent<Camera>();
            main.tag = "MainCamera";
            main.cullingMask = ~(1 << HudLayer);
            GameObject hud = Obj(hudName);
            hud.layer = HudLayer;
            Camera h = hud.AddComponent<Camera>();
            h.cullingMask = 1 << HudLayer;
            return (main, h);
        }

        public static GameObject Hud(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = Obj(name, parent, active);
            go.layer = HudLayer;
            return go;
        }
    }
}
