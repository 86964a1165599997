/*
 * Applies the base class's texture to a renderer's material on each UI culture change, then lets
 * the optional scaling and anchoring components recompute.
 */
using UnityEngine;

namespace TalreLin.School.Localization.AutoLangage
{
    public class TextureAutoLanguage : AutoLanguageBase<Texture2D>
    {
        [SerializeField] private Renderer m_Rnd = null;
        [SerializeField] private ScaleTexture m_SclT = null;
        [SerializeField] private RendererAnchor m_RA = null;
        protected override void Refresh(Texture2D _itm)
        {
            base.Refresh(_itm);
            m_Rnd.GetMat().mainTexture = _itm;
            if (m_SclT != null)
                m_SclT.Compute();
            if (m_RA != null)
                m_RA.Compute();
        }
    }
}
