/*
 * Declares attributes that only carry data: each constructor copies its arguments into public
 * fields, and no type here contains any other logic. The System.Attribute types are limited by
 * AttributeUsage to methods and fields (or classes, for GroupsAttribute). The PropertyAttribute
 * subclasses are Unity property attributes for serialized fields. What each one does depends on
 * whatever code reads them through reflection.
 */
using UnityEngine;

namespace EasyEditor
{
    /// <summary>
    /// AllowMultiple is false, so a member can carry at most one of each Begin/End marker. They
    /// hold no data, so their presence alone is the signal.
    /// </summary>
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class BeginHorizontalAttribute : System.Attribute
    {
        public BeginHorizontalAttribute()
        {
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class BeginVerticalAttribute : System.Attribute
    {
        public BeginVerticalAttribute()
        {
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class CommentAttribute : System.Attribute
    {
        /// <summary>
        /// Stays empty only if the constructor receives an empty string. A null argument leaves it
        /// null.
        /// </summary>
        public string comment = string.Empty;
        public CommentAttribute(string comment)
        {
            this.comment = comment;
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class EETooltipAttribute : System.Attribute
    {
        public string tooltip = string.Empty;
        public EETooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class EndHorizontalAttribute : System.Attribute
    {
        public EndHorizontalAttribute()
        {
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class EndVerticalAttribute : System.Attribute
    {
        public EndVerticalAttribute()
        {
        }
    }


    /// <summary>
    /// The parameterless constructor leaves enumName as the empty string, while the other
    /// constructor stores the given name as is.
    /// </summary>
    public class EnumFlagAttribute : PropertyAttribute
    {
        public string enumName = string.Empty;

        public EnumFlagAttribute()
        {
        }

        public EnumFlagAttribute(string name)
        {
            enumName = name;
        }
    }


    /// <summary>
    /// AllowMultiple defaults to false here, so a class can carry one GroupsAttribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class GroupsAttribute : System.Attribute
    {
        /// <summary>
        /// The initializer is always replaced by the constructor. [Groups()] with no arguments
        /// yields an empty array rather than one empty-string entry, and [Groups(null)] passes a
        /// null array.
        /// </summary>
        public string[] groups = { string.Empty };
        public GroupsAttribute(params string[] groupList)
        {
            this.groups = groupList;
        }
    }


    public class ImageAttribute : PropertyAttribute
    {
        /// <summary>
        /// Defaults to 0 when the attribute is written without a named size argument.
        /// </summary>
        public float size;
        public ImageAlignement alignement = ImageAlignement.Center;

        public ImageAttribute()
        {
        }
    }
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = false)]
    public class InspectorAttribute : System.Attribute
    {
        /// <summary>
        /// Builds a new instance on every get, so a caller can change the result without affecting
        /// other callers. Defaults are order 100, displayHeader true, foldable false and empty
        /// group and id.
        /// </summary>
        public static InspectorAttribute DefaultInspectorAttribute
        {
            get { return new InspectorAttribute(); }
        }

        public bool foldable;
        public string group = string.Empty;
        public string groupDescription = string.Empty;
        public bool displayHeader = true;
        public int order = 100;
        public string id = string.Empty;
        /// <summary>
        /// Unlike the string fields around it, this one starts as null rather than empty.
        /// </summary>
        public string rendererType;
        public InspectorAttribute()
        {
        }
    }


    /// <summary>
    /// Unlike the other method and field attributes here, AllowMultiple is true, so one member can
    /// carry several messages.
    /// </summary>
    [System.Serializable, System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field, AllowMultiple = true)]
    public class MessageAttribute : System.Attribute
    {
        public MessageType messageType;
        public string text = string.Empty;
        public object value;
        public string method = string.Empty;
        public string id = string.Empty;
        public MessageAttribute(string text)
        {
            this.text = text;
        }

        public MessageAttribute()
        {
        }
    }

    /// <summary>
    /// Marker with no fields. PathAttribute, ReadOnlyAttribute, SpriteAttribute and
    /// TextureAttribute are all empty, so only the attribute's type tells a reader what is meant.
    /// </summary>
    public class PathAttribute : PropertyAttribute
    {
    }


    public class ProgressBarAttribute : PropertyAttribute
    {
        /// <summary>
        /// Used when the parameterless constructor is chosen. For example, [ProgressBar] gives max
        /// 1 and [ProgressBar(50f)] gives max 50.
        /// </summary>
        public float max = 1f;

        public ProgressBarAttribute()
        {
        }

        public ProgressBarAttribute(float max)
        {
            this.max = max;
        }
    }


    public class ReadOnlyAttribute : PropertyAttribute
    {
    }


    public class SpriteAttribute : PropertyAttribute
    {
    }


    public class TextureAttribute : PropertyAttribute
    {
    }
}
