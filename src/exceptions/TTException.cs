using System;

namespace be.cyladex.nbtbase.exceptions
{
    /// <summary>
    /// General exception used by NBTBase.
    /// </summary>
    public class TTException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">the error message.</param>
        public TTException(string message)
            : base(message)
        {
        }
    }
}
