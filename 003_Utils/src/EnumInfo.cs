/*
 * Wraps each value of an enum with its name, its reflected field and any DisplayAttribute name and
 * order. The display name falls back to the plain member name when none is set. Infos is built
 * once per enum type and holds one wrapper for each value returned by GetEnumValues.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Utils
{
    public class EnumInfo<TEnum> where TEnum : struct, IComparable, IFormattable, IConvertible
    {
        public static readonly EnumInfo<TEnum>[] Infos = typeof(TEnum).GetEnumValues().Cast<TEnum>().Select(value => new EnumInfo<TEnum>(value)).ToArray();

        public EnumInfo(TEnum value)
        {
            string name = value.GetName();
            var fieldInfo = typeof(TEnum).GetField(name);

            Value = value;
            Name = name;
            FieldInfo = fieldInfo;
            DisplayAttribute[] attributes = (DisplayAttribute[])fieldInfo.GetCustomAttributes(typeof(DisplayAttribute), false);
            if (attributes.Length > 0)
            {
                Description = attributes[0].GetName();
                Order = attributes[0].GetOrder();
            }
            // A DisplayAttribute with no Name or a blank Name still yields the member name here,
            // while Order keeps whatever the attribute gives.
            if (string.IsNullOrWhiteSpace(Description))
                Description = name;
        }

        public TEnum Value { get; }
        public string Name { get; }
        public string Description { get; }
        public int? Order { get; }
        public FieldInfo FieldInfo { get; }
    }
}
