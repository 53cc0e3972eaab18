namespace Search.Net.Fields
{
    /// <summary>
    /// A field's value to look for, also the procedure's parameter "@" + FieldName
    /// </summary>
    public class FieldFind
    {
        /// <summary>
        /// Name of the field
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Value to look for
        /// </summary>
        public object Value { get; set; }
    }
}
