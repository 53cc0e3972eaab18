using System;

namespace Search.Net.Fields
{
    /// <summary>
    /// Settings of one column of a procedure's index
    /// </summary>
    public class FieldProcedure
    {
        /// <summary>
        /// Name of the column
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Type of the column: the DataType of its result column, and its sort type
        /// </summary>
        public Type tType { get; set; }

        /// <summary>
        /// True leaves the column out of the results; its words are still found
        /// </summary>
        public Boolean NotOutPut { get; set; }

        /// <summary>
        /// Boost of the column's words, when above 1
        /// </summary>
        public Int64 Weight { get; set; }
    }
}
