// Stand-in for the DOTween tween library (DG.Tweening): shortcut tweens on transforms, materials and UI, and DOTweenAnimation.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            Vector3 a = default;
            return DOTween.Make(t, duration, () => a = t.position, f => t.position = Vector3.Lerp(a, to, f));
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration)
        {
            Vector3 a = default;
            return DOTween.Make(t, duration, () => a = t.localPosition, f => t.localPosition = Vector3.Lerp(a, to, f));
        }

        public static Tweener DOMoveY(this Transform t, float to, float duration)
        {
            float a = 0;
            return DOTween.Make(t, duration, () => a = t.position.y, f => { Vector3 p = t.position; p.y = a + (to - a) * f; t.position = p; });
        }

        public static Tweener DOLocalMoveY(this Transform t, float to, float duration)
        {
            float a = 0;
            return DOTween.Make(t, duration, () => a = t.localPosition.y, f => { Vector3 p = t.localPosition; p.y = a + (to - a) * f; t.localPosition = p; });
        }

        public static Tweener DOScaleY(this Transform t, float to, float duration)
        {
            float a = 0;
            return DOTween.Make(t, duration, () => a = t.localScale.y, f => { Vector3 s = t.localScale; s.y = a + (to - a) * f; t.localScale = s; });
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion a = default, end = Quaternion.Euler(to);
            return DOTween.Make(t, duration, () => a = t.localRotation, f => t.localRotation =
                mode == RotateMode.LocalAxisAdd ? a * Quaternion.Euler(to * f)
                : mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(to * f) * a
                : Quaternion.Slerp(a, end, f));
        }

        public static Tweener DOShakeRotation(this Transform t, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            // The randomness argument is ignored and all three axes get the same sine swing, so
            // the shake repeats exactly each time, whereas DOTween shakes in random directions.
            return Wobble(t, duration, f => Vector3.one * (strength * Mathf.Sin(f * vibrato * 2 * Mathf.PI) * (fadeOut ? 1 - f : 1)));
        }

        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            // Elasticity is ignored here, whereas DOTween uses it to set how far the punch swings
            // back past the starting rotation.
            return Wobble(t, duration, f => punch * (Mathf.Sin(f * vibrato * Mathf.PI) * (1 - f)));
        }

        // Oscillates the local rotation around where it began, ending exactly there.
        static Tweener Wobble(Transform t, float duration, Func<float, Vector3> offset)
        {
            Quaternion a = default;
            return DOTween.Make(t, duration, () => a = t.localRotation, f => t.localRotation = f >= 1 ? a : a * Quaternion.Euler(offset(f)));
        }

        // Locked axes keep their current Euler angle; the others turn toward pos.
        public static Tweener DOLookAt(this Transform t, Vector3 pos, float duration, AxisConstraint axis = AxisConstraint.None)
        {
            Quaternion a = default, end = default;
            return DOTween.Make(t, duration, () =>
            {
                a = t.rotation;
                Vector3 s = a.eulerAngles, e = Quaternion.LookRotation(pos - t.position).eulerAngles;
                if ((axis & AxisConstraint.X) != 0) e.x = s.x;
                if ((axis & AxisConstraint.Y) != 0) e.y = s.y;
                if ((axis & AxisConstraint.Z) != 0) e.z = s.z;
                end = Quaternion.Euler(e);
            }, f => t.rotation = Quaternion.Slerp(a, end, f));
        }

        public static void DOKill(this Transform t)
        {
            DOTween.Kill(t);
        }

        public static Tweener DOColor(this Material m, Color to, float duration)
        {
            Color a = default;
            return DOTween.Make(m, duration, () => a = m.color, f => m.color = Color.Lerp(a, to, f));
        }

        public static Tweener DOFade(this Material m, float alpha, float duration)
        {
            return Fade(m, () => m.color, c => m.color = c, alpha, duration);
        }

        public static Tweener DOFade(this Material m, float alpha, string property, float duration)
        {
            return Fade(m, () => m.GetColor(property), c => m.SetColor(property, c), alpha, duration);
        }

        public static Tweener DOFade(this Graphic g, float alpha, float duration)
        {
            return Fade(g, () => g.color, c => g.color = c, alpha, duration);
        }

        static Tweener Fade(object target, Func<Color> get, Action<Color> set, float alpha, float duration)
        {
            float a = 0;
            return DOTween.Make(target, duration, () => a = get().a, f => { Color c = get(); c.a = a + (alpha - a) * f; set(c); });
        }

        public static Tweener DOOffset(this Material m, Vector2 to, float duration)
        {
            return m.DOOffset(to, "_MainTex", duration);
        }

        public static Tweener DOOffset(this Material m, Vector2 to, string property, float duration)
        {
            Vector2 a = default;
            return DOTween.Make(m, duration, () => a = m.GetTextureOffset(property), f => m.SetTextureOffset(property, Vector2.Lerp(a, to, f)));
        }
    }

    // Plays one kind of animation: a local move of its own transform by endValueV3.
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id;
        public Vector3 endValueV3;
        public float duration = 1;
        public Ease easeType = Ease.OutQuad;
        public bool isRelative = true, autoPlay;
        bool made;
        Vector3 from, to;
        Tweener tween;

        void Start()
        {
            if (autoPlay) DOPlay();
        }

        void Make()
        {
            if (made) return;
            made = true;
            from = transform.localPosition;
            to = isRelative ? from + endValueV3 : endValueV3;
        }

        public void DORewind()
        {
            Make();
            // The tween is killed and the start position forced, so the next DOPlay builds a new
            // tween, whereas DOTween's DORewind sends the existing tween back to its start without
            // killing it.
            if (tween != null) tween.Kill();
            tween = null;
            transform.localPosition = from;
        }

        public void DOPlay()
        {
            Make();
            if (tween == null) tween = transform.DOLocalMove(to, duration).SetEase(easeType);
        }
    }
}
