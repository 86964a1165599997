/*
 * Puts the base class's sprite onto a SpriteRenderer each time the UI culture changes.
 */
using UnityEngine;

namespace TalreLin.School.Localization.AutoLangage
{
    public class SpriteAutoLanguage : AutoLanguageBase<Sprite>
    {
        [SerializeField] SpriteRenderer		m_SptRnd = default;

        protected override void	Refresh(Sprite _itm)
        {
            base.Refresh(_itm);
            m_SptRnd.sprite = _itm;
        }
    }
}
