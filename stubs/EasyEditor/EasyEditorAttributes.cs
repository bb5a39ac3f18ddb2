// Stand-in for EasyEditor (inspector layout attributes, namespace EasyEditor): editor-only markers with
// no behaviour at run time.
using System;

namespace EasyEditor
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class InspectorAttribute : Attribute
    {
        public string group = "";
        public string groupDescription = "";
        public int order;
        public bool foldable;
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class CommentAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped here; EasyEditor shows it in the inspector.
        /// </summary>
        public CommentAttribute(string comment)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ImageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class EETooltipAttribute : Attribute
    {
        public EETooltipAttribute(string tooltip)
        {
        }
    }
}
