// Stand-in for the maker's Pro.Common attributes: labels on enum members and the search-column catalogue.
using System;

namespace Pro.Common
{
    /// <summary>Display label of an enum member.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AttachBinderDataAttribute : Attribute
    {
        public AttachBinderDataAttribute(string label)
        {
            Label = label;
        }

        public string Label;
    }

    public enum SearchColumnValueType
    {
        String,
        Int,
        Double
    }

    /// <summary>Table, column, value type and label of one field of the all-fields filter.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AttachSearchColumnDataAttributes : Attribute
    {
        public AttachSearchColumnDataAttributes(string table, SearchColumnValueType type, string column, string label)
        {
            Table = table;
            ValueType = type;
            Column = column;
            Label = label;
        }

        public string Table;
        public SearchColumnValueType ValueType;
        public string Column;
        public string Label;
    }
}
