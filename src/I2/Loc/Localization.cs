/*
 * Small helper components for the localization system: a placeholder substitution on the main
 * translation, a relay from mouse-up to OnClick, a timer that cycles the current language,
 * handlers that switch to a named language if it exists, a lazily created hidden coroutine host,
 * and a serializable message callback.
 */
using UnityEngine;
using System;
using I2.Loc;

namespace I2.Loc
{
    public class CallbackNotification : MonoBehaviour
    {
        /// <summary>
        /// Replaces every {PLAYER_COLOR} in the current main translation with the translation of
        /// the term "Color/Red"; a null or empty translation is left unchanged.
        /// </summary>
        public void OnModifyLocalization()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string newColor = LocalizationManager.GetTermTranslation("Color/Red");
            Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", newColor);
        }
    }

    public class SimpleButton : MonoBehaviour
    {
        public void OnMouseUp()
        {
            gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    public class ToggleLanguage : MonoBehaviour
    {
        void Start()
        {
            // The first switch happens after 3 seconds, and test schedules itself again, so the
            // language keeps changing every 3 seconds.
            Invoke("test", 3);
        }

        void test()
        {
            var Languages = LocalizationManager.GetAllLanguages();

            // Moves to the next language and wraps around: with three languages and the current
            // one at index 2, ++idx gives 3 and 3 % 3 = 0. An unknown current language restarts at
            // index 0.
            int idx = Languages.IndexOf(LocalizationManager.CurrentLanguage);
            if (idx < 0) idx = 0;
            else idx = ++idx % Languages.Count;
            LocalizationManager.CurrentLanguage = Languages[idx];

            Invoke("test", 3);
        }
    }

    #region Integration - 2dToolkit

    public class tk2dChangeLanguage : MonoBehaviour
    {
        public void SetLanguage_English() { SetLanguage("English"); }
        public void SetLanguage_French() { SetLanguage("French"); }
        public void SetLanguage_Spanish() { SetLanguage("Spanish"); }

        /// <summary>
        /// Names that LocalizationManager does not know are ignored, and the current language stays
        /// as it is.
        /// </summary>
        public void SetLanguage(string LangName)
        {
            if (LocalizationManager.HasLanguage(LangName))
                LocalizationManager.CurrentLanguage = LangName;
        }
    }

    #endregion

    #region Integration - DfGUI

    public class dfSetLanguage : MonoBehaviour
    {
        public string Language;

        void OnClick()
        {
            if (LocalizationManager.HasLanguage(Language))
                LocalizationManager.CurrentLanguage = Language;
        }
    }
    #endregion

    #region Integration - TextMesh
    public class LanguagePopup : MonoBehaviour
    {
        public LanguageSource Source;
    }
    #endregion

    public class CoroutineManager : MonoBehaviour
    {
        private static CoroutineManager mInstance;

        /// <summary>
        /// Created hidden and unsaved on first access; no DontDestroyOnLoad is applied here.
        /// </summary>
        public static CoroutineManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("GoogleTranslation");
                    go.hideFlags |= HideFlags.HideAndDontSave;
                    mInstance = go.AddComponent<CoroutineManager>();
                }
                return mInstance;
            }
        }
    }

    [Serializable]
    public class EventCallback
    {
        public MonoBehaviour Target;
        public string MethodName = string.Empty;
        /// <summary>
        /// Sends MethodName to Target with Sender as the argument, but only in play mode and only
        /// when Target is assigned and not destroyed; a target without that method is tolerated.
        /// </summary>
        public void Execute(UnityEngine.Object Sender=null)
        {
            if (Target && Application.isPlaying)
                Target.SendMessage( MethodName, Sender, SendMessageOptions.DontRequireReceiver );
        }
    }
}
