/*
 * Compute sets local x and y to m_Position minus the pivot's offset from centre (0.5) times the
 * scale; z is copied.
 */
using UnityEngine;

namespace TalreLin.School
{
    public class RendererAnchor : MonoBehaviour
    {
        // Fractions 0..1 of the object's size.
        [SerializeField] private Vector3 m_Pivot = default;
        [SerializeField] private Vector3 m_Position = default;

        public void Compute()
        {
            var _scale = transform.localScale;
            // Example: pivot (1,0), position (3,4,5), scale (2,1) gives x = 3 - 0.5*2 = 2, y = 4 +
            // 0.5 = 4.5, z = 5.
            transform.localPosition = new Vector3(
                m_Position.x - (m_Pivot.x - 0.5f) * _scale.x,
                m_Position.y - (m_Pivot.y - 0.5f) * _scale.y,
                m_Position.z);
        }
    }
}
