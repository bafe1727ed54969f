/*
 * Stand-in for the plugin loader: adds each plugin class of an assembly to a new GameObject.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        public static void LoadPlugins(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                if (type.IsDefined(typeof(BepInPlugin)))
                {
                    new GameObject(type.Name).AddComponent(type);
                }
            }
        }
    }
}
