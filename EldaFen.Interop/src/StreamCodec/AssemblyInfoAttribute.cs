namespace StreamCodec
{
    // ReSharper disable once UnusedType.Global
    internal class AssemblyInfoAttribute : System.Attribute
    {
        /// <summary>
        /// The string argument is accepted and discarded. The attribute carries no data at runtime.
        /// </summary>
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
