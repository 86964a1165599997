/*
 * Keeps a component's item in step with the UI locale. Start applies the current UI culture,
 * Update polls the locale manager every frame, and each culture change sends the stored item to
 * Refresh and then to both change callbacks.
 */
using System.Globalization;
using System;
using TMPro;
using UnityEngine.Events;
using Zenject;
using VALROVIA.Glocalization;

namespace TalreLin.School.Localization.AutoLangage
{
    using UnityEngine;
    using UnityEngine.UI;

    public class AutoLanguageBase<T> : MonoBehaviour
    {
        [Inject]
        protected LocaleManager m_LocaleManager;

        /// <summary>
        /// Culture last applied by SetLanguage_LL, which Compute_LL compares against to detect a
        /// change.
        /// </summary>
        protected CultureInfo m_CurrentCulture;

        [SerializeField]
        protected T m_DefaultItm;
        public 	Action<T>				m_OnChangeItm;

        public T Key { get => m_DefaultItm; set => m_DefaultItm = value; }


        public 	UnityEvent<T>	        m_EvtChangeItm;

        private void Start() {
            SetLanguage_LL(m_LocaleManager.CurrentLocaleUI.CultureInfo);
        }

        void Update()
        {
            if (m_LocaleManager != null)
            {
                Compute_LL((CultureInfo)m_LocaleManager.CurrentLocaleUI);
            }
        }

        protected virtual void Compute_LL(CultureInfo _culture)
        {
            // CultureInfo does not overload !=, so this compares references, and a different
            // instance for the same culture also triggers SetLanguage_LL.
            if (m_CurrentCulture != _culture)
            {
                SetLanguage_LL(_culture);
            }
        }

        protected virtual void SetLanguage_LL(CultureInfo _culture)
        {
            m_CurrentCulture = _culture;
            // The item passed on is always the serialized Key, whatever the culture; subclasses
            // such as the text one turn it into culture-specific content.
            T _itm = m_DefaultItm;
            Refresh(_itm);
            m_OnChangeItm?.Invoke(_itm);
            m_EvtChangeItm?.Invoke(_itm	);
        }

        protected virtual void Refresh(T _itm) {}
    }
}
