using System;
using System.IO;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains verifiers that can verify if a string is a valid file name
    /// </summary>
    public static class FileNameVerifier
    {
        /// <summary>
        /// Checks if the string is a correct file name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool VerifyFileName(String name)
        {
            // Throws NullReferenceException on a null name. An empty name passes because it
            // contains no invalid character.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (name.IndexOf(c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
