/*
 * Adds GetMat, a shorthand that returns a renderer's material property.
 */
using UnityEngine;

namespace TalreLin.School
{
    public static class RendererExtensions
    {
        public static Material GetMat(this Renderer _rnd) => _rnd.material;
    }
}
