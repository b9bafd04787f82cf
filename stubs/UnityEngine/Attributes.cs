// A plain stand-in for the Unity engine, not Unity: the inspector's attributes, which do nothing here.
using System;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>
    /// This JsonUtility ignores it, unlike Unity's.
    /// </summary>
    public class SerializeField : Attribute
    {
    }
}
