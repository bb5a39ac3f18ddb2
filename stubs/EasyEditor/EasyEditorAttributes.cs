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
        public string comment;

        public CommentAttribute(string comment)
        {
            this.comment = comment;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ImageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class EETooltipAttribute : Attribute
    {
        public string tooltip;

        public EETooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
}
