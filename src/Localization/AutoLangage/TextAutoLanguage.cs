/*
 * Shows localized text on the object's text components. On each culture change the stored key is
 * looked up through LegacyLocalizationManager, and the result is written to every assigned
 * TextMesh, TextMeshPro, TextMeshProUGUI or UI Text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalreLin.AccountServices.Localization;
using Text = UnityEngine.UI.Text;

namespace TalreLin.School.Localization.AutoLangage
{
    public class TextAutoLanguage : AutoLanguageBase<string>
    {
        public Text Text { get { return m_UIText; } }

        [SerializeField] private TextMesh           m_Text			= null;
        [SerializeField] private TextMeshPro        m_TextPro		= null;
        [SerializeField] private TextMeshProUGUI    m_TextProUGUI	= null;
        [SerializeField] private Text				m_UIText		= null;

        public void Start()
        {
            // Auto-detection runs only when none of the four fields is assigned. It stops at the
            // first component found, in the order TextMesh, TextMeshPro, UI Text, TextMeshProUGUI.
            if (m_Text == null && m_TextPro == null && m_TextProUGUI == null && m_UIText == null)
            {
                m_Text = gameObject.GetComponent<TextMesh>();
                if (m_Text)
                    return;
                m_TextPro = gameObject.GetComponent<TextMeshPro>();
                if (m_TextPro)
                    return;
                m_UIText = gameObject.GetComponent<Text>();
                if (m_UIText)
                    return;
                m_TextProUGUI = gameObject.GetComponent<TextMeshProUGUI>();
                if (m_TextProUGUI)
                    return;
            }
        }

        protected override void	Refresh(string _itm)
        {
            base.Refresh(_itm);
            SetLocalizedText(LegacyLocalizationManager.Get(_itm));
        }

        protected void SetLocalizedText(string _txt)
        {
            // Every non-null target receives the text, so several assigned components all show the
            // same string.
            if (m_Text != null)
                m_Text.text = _txt;
            if (m_UIText != null)
                m_UIText.text = _txt;
            if (m_TextPro != null)
                m_TextPro.text = _txt;
            if (m_TextProUGUI != null)
                m_TextProUGUI.text = _txt;
        }
    }
}
