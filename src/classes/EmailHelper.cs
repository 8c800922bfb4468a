using System;
using System.Net.Mail;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains methods that can check if an email address is valid
    /// </summary>
    public static class EmailHelper
    {
        /// <summary>
        /// Checks if the string is a correct email address.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool CheckEmailAddresses(string text)
        {
            return CheckEmailAddresses(text, false);
        }

        /// <summary>
        /// Checks if the string is a correct email address.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="allowEmpty"></param>
        /// <returns></returns>
        public static bool CheckEmailAddresses(string text, bool allowEmpty)
        {
            // A null string counts as a list with no addresses, so allowEmpty decides the result.
            if (text == null)
            {
                return allowEmpty;
            }

            bool hasAddress = false;
            // Several addresses may be given separated by ';'; empty pieces from ";;" or a
            // trailing ';' are dropped.
            string[] addresses = text.Split(new char[]
		    {
			    ';'
		    }, StringSplitOptions.RemoveEmptyEntries);
            if (addresses.Length == 0)
            {
                return allowEmpty;
            }

            for (int i = 0; i < addresses.Length; i++)
            {
                // Each piece is checked with allowEmpty true, so whitespace-only pieces pass here
                // and are handled by hasAddress below.
                if (!CheckEmailAddress(addresses[i], true))
                {
                    return false;
                }

                if (!addresses[i].Trim().Equals(""))
                {
                    hasAddress = true;
                }
            }

            // At least one real address must be present; input like " ; " is only accepted when
            // allowEmpty is true.
            if (hasAddress)
            {
                return true;
            }

            return allowEmpty;
        }

        /// <summary>
        /// Checks if the string is a correct email address.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="allowEmpty"></param>
        /// <returns></returns>
        public static bool CheckEmailAddress(string text, bool allowEmpty)
        {
            if (text == null || text.Trim().Equals(""))
            {
                return allowEmpty;
            }

            try
            {
                // Validity is whatever the MailAddress constructor accepts; any exception it
                // throws counts as invalid.
                new MailAddress(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
