// Stand-in for DOTween: the one tween the scripts use, moved each frame by the engine stand-in.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>The scale swings around its start by punch, vibrato times, fading out, and is back at the start after duration s.</summary>
        public static void DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = target.localScale;
            float time = 0;
            Engine.tweens.Add(() =>
            {
                time += Time.deltaTime;
                if (time >= duration - 1e-6f) { target.localScale = start; return false; }
                float swing = MathF.Sin(time / duration * vibrato * 2 * MathF.PI);
                target.localScale = start + punch * ((swing < 0 ? swing * elasticity : swing) * (1 - time / duration));
                return true;
            });
        }
    }
}
