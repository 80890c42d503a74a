/*
 * Provides a lazily created, hidden host object for starting coroutines from code without a
 * MonoBehaviour of its own, plus an attribute that gives an inspector field a different label,
 * tooltip and horizontal indent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

namespace I2
{
    public class CoroutineManager : MonoBehaviour
    {
        private static CoroutineManager mInstance;

        /// <summary>
        /// The first call creates the host. HideAndDontSave keeps it out of the hierarchy and out
        /// of saved scenes, and DontDestroyOnLoad is applied only while playing, so the host
        /// survives scene loads.
        /// </summary>
        public static Coroutine Start(IEnumerator coroutine)
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("_Coroutiner");
                go.hideFlags |= HideFlags.HideAndDontSave;
                mInstance = go.AddComponent<CoroutineManager>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(go);
            }

            return mInstance.StartCoroutine(coroutine);
        }
    }

    /// <summary>
    /// Allows you to specify a different name when display this field name in the ispector
    /// </summary>
    public class RenameAttribute : PropertyAttribute
    {
        public RenameAttribute(int hspace, string name, string tooltip = null)
        {
            Name = name;
            Tooltip = tooltip;
            HorizSpace = hspace;
        }

        /// <summary>
        /// Forwards to the main constructor with zero horizontal space.
        /// </summary>
        public RenameAttribute(string name, string tooltip = null) : this(0, name, tooltip) { }

        public readonly string Name;
        public readonly string Tooltip;
        public readonly int HorizSpace;
    }
}
