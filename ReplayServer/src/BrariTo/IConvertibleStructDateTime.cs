using System;

namespace BrariTo
{
    /// <summary>
    /// The Interface to allow the conversion of one structure ( implementing IConvertible Struct ) to an alternate structure.
    /// We use this to convert the DateTime Structures
    /// </summary>
    public interface IConvertibleStructDateTime
    {
        /// <summary>
        /// Convert the Datatime to another Structure
        /// </summary>
        /// <returns> The New Structure</returns>
        IConvertibleStructDateTime ConvertToAlternateStructure();
    }
}
