/*
 * Compute keeps the y scale and sets x to y times the main texture's width over height: 200×100
 * with y 1 gives x 2.
 */
using UnityEngine;

namespace TalreLin.School
{
    public class ScaleTexture : MonoBehaviour
    {
        public void Compute()
        {
            var _tex = GetComponent<Renderer>().GetMat().mainTexture;
            var _scale = transform.localScale;
            transform.localScale = new Vector3(_scale.y * _tex.width / _tex.height, _scale.y, _scale.z);
        }
    }
}
