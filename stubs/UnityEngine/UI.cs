// Unity engine stand-in, not the engine: the two UI components the scripts use, as state only.
using System;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Kept within 0 to 1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }
}
